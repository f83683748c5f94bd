// Setup shared by the tests: the game server stand-in on a free port, a master DB in a file, frame helpers.
global using System;
global using System.Collections;
global using System.Collections.Generic;
global using System.IO;
global using System.Linq;
global using UnityEngine;
global using Xunit;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using Assets.UI.Button;
using GameServerStandIn;
using Newtonsoft.Json;
using Realize.Net.Api;
using Realize.Net.Master;

namespace Realize.Tests
{
    /// <summary>The game server stand-in answering from a temp folder; ApiClient.ServerUrl points at its port until Dispose.</summary>
    public sealed class TestServer : GameServer, IDisposable
    {
        static readonly int port = FreePort();
        public readonly string Folder = Directory.CreateTempSubdirectory().FullName;
        readonly string savedUrl = ApiClient.ServerUrl;

        public TestServer(bool start = true)
        {
            ApiClient.ServerUrl = "http://127.0.0.1:" + port;
            if (start) Start();
        }

        public void Start() { Start(port, Folder); }

        /// <summary>The answer file for path: a string as it is, anything else as JSON.</summary>
        public void Answer(string path, object response)
        {
            string f = Path.Combine(Folder, path.TrimStart('/') + ".json");
            Directory.CreateDirectory(Path.GetDirectoryName(f));
            File.WriteAllText(f, response as string ?? JsonConvert.SerializeObject(response));
        }

        public void Dispose()
        {
            Stop();
            ApiClient.ServerUrl = savedUrl;
            Directory.Delete(Folder, true);
        }

        static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int p = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return p;
        }
    }

    public static class TestDb
    {
        /// <summary>An EasySQLiteManager on file, set up as the game does (inactive, file name, active).</summary>
        public static EasySQLiteManager Open(string file)
        {
            var go = new GameObject("db");
            go.SetActive(false);
            var db = go.AddComponent<EasySQLiteManager>();
            db.dataBaseFileName = file;
            go.SetActive(true);
            return db;
        }

        /// <summary>Open, with MasterData.DbSetting (REALIZE_MASTER_DB) naming the file.</summary>
        public static EasySQLiteManager MasterDb(string file)
        {
            Environment.SetEnvironmentVariable(MasterData.DbSetting, file);
            return Open(file);
        }

        /// <summary>CREATE TABLE from the class's properties (the table the manager maps), then the rows.</summary>
        public static void Table<T>(EasySQLiteManager db, params T[] rows)
        {
            var cols = typeof(T).GetProperties().Where(p => p.CanWrite).Select(p => p.Name);
            Assert.True(db.ExecuteNonQuery("CREATE TABLE " + typeof(T).Name + " (" + string.Join(",", cols) + ")"));
            db.InsertAll(rows.ToList());
        }
    }

    public static class TestSupport
    {
        /// <summary>Runs frames (letting answers from other threads arrive) until done.</summary>
        public static bool Until(Func<bool> done, int frames = 3000)
        {
            for (int i = 0; i < frames; i++)
            {
                if (done()) return true;
                EngineHost.Step();
                if (i % 20 == 0) Thread.Sleep(1);
            }
            return done();
        }

        public static IEnumerator Then(IEnumerator routine, Action end)
        {
            yield return routine;
            end();
        }

        public static void Click(UIButton button) { button.OnPointerClick(null); }

        public static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        public static void Set(object o, string name, object value)
        {
            o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(o, value);
        }
    }
}
