// Stand-in for the game's server (not rebuilt): answers each path with the JSON file for that path.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace GameServerStandIn
{
    /// <summary>One request as it arrived.</summary>
    public class LoggedRequest
    {
        public string Verb;
        public string Path;
        public string Query;
        public string Body;
        public Dictionary<string, string> Headers = new Dictionary<string, string>();
        public override string ToString() { return Verb + " " + Path + Query + " " + Body; }
    }

    /// <summary>
    /// HttpListener on 127.0.0.1. A request for PATH is answered with FOLDER/PATH.json (the query is not part of
    /// the name): 200 with the file, or 400 with it when its top-level object has "ErrorCode" (an error answer);
    /// no file gives 404 {"ErrorCode":"NotFound"}.
    /// </summary>
    public class GameServer
    {
        HttpListener listener;
        string folder;
        public string LogFile;
        public readonly List<LoggedRequest> Requests = new List<LoggedRequest>();

        public void Start(int port, string folder)
        {
            this.folder = folder;
            listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Task.Run(Loop);
        }

        public void Stop()
        {
            if (listener == null) return;
            listener.Close();
            listener = null;
        }

        async Task Loop()
        {
            var l = listener;
            while (l.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = await l.GetContextAsync(); }
                catch (Exception) { return; }
                try { Answer(ctx); }
                catch (Exception e) { Console.Error.WriteLine(e); }
            }
        }

        void Answer(HttpListenerContext ctx)
        {
            var req = ctx.Request;
            string body;
            using (var r = new StreamReader(req.InputStream, Encoding.UTF8)) body = r.ReadToEnd();
            var entry = new LoggedRequest { Verb = req.HttpMethod, Path = req.Url.AbsolutePath, Query = req.Url.Query, Body = body };
            foreach (string k in req.Headers.AllKeys) entry.Headers[k] = req.Headers[k];
            lock (Requests) Requests.Add(entry);
            Log(entry.ToString());

            int status = 200;
            string file = Path.Combine(folder, entry.Path.TrimStart('/') + ".json");
            string json;
            if (!File.Exists(file)) { status = 404; json = "{\"ErrorCode\":\"NotFound\"}"; }
            else
            {
                json = File.ReadAllText(file);
                if (IsError(json)) status = 400;
            }
            var bytes = Encoding.UTF8.GetBytes(json);
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = "application/json";
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.Close();
        }

        static bool IsError(string json)
        {
            using (var doc = JsonDocument.Parse(json))
                return doc.RootElement.ValueKind == JsonValueKind.Object && doc.RootElement.TryGetProperty("ErrorCode", out _);
        }

        void Log(string line)
        {
            Console.WriteLine(line);
            if (LogFile != null) lock (this) File.AppendAllText(LogFile, line + Environment.NewLine);
        }
    }
}
