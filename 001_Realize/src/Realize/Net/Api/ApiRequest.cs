using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using Realize.Net.Model;
using Newtonsoft.Json;

namespace Realize.Net.Api
{
    /// <summary>The error of a failed call: the server's ErrorCode (null after a connection error).</summary>
    public class ApiError
    {
        public string ErrorCode;
    }

    /// <summary>
    /// One call of an endpoint. It is sent when created; ApiClient finishes it in its Update once the answer is
    /// in (flags set, events raised), so WaitForDone can be yielded from a coroutine.
    /// </summary>
    public class ApiRequest
    {
        /// <summary>The answer of one attempt: an HTTP status and its body.</summary>
        internal class Reply
        {
            public int status;
            public string text;
            public DateTimeOffset? date;
        }

        public readonly Connection connection;
        public readonly string verb;
        public readonly string path;
        public readonly Dictionary<string, string> query;
        public readonly RequestModel request;
        public ApiError error;
        /// <summary>The Date header of the last answer, if any.</summary>
        internal DateTimeOffset? date;
        public bool IsDone { get; private set; }
        public bool IsConnectionError { get; private set; }
        /// <summary>True after any failure, a connection error included.</summary>
        public bool IsError { get; private set; }

        Task<Reply> task;

        internal ApiRequest(Connection connection, string verb, string path, Dictionary<string, string> query, RequestModel request)
        {
            this.connection = connection;
            this.verb = verb;
            this.path = path;
            this.query = query;
            this.request = request;
        }

        internal void Send()
        {
            IsDone = false;
            IsConnectionError = false;
            IsError = false;
            error = null;
            task = ApiClient.Instance.Send(this);
        }

        /// <summary>Called by ApiClient every frame; true once this attempt has been finished.</summary>
        internal bool TryFinish()
        {
            if (task == null || !task.IsCompleted) return false;
            var t = task;
            task = null;
            if (!t.IsCompletedSuccessfully)
            {
                IsConnectionError = IsError = true;
                error = new ApiError();
            }
            else
            {
                date = t.Result.date;
                if (t.Result.status >= 400)
                {
                    IsError = true;
                    error = ReadError(t.Result);
                }
                else
                {
                    try { ReadResponse(t.Result.text); }
                    catch (JsonException) { IsError = true; error = new ApiError { ErrorCode = t.Result.status.ToString() }; }
                }
            }
            IsDone = true;
            return true;
        }

        static ApiError ReadError(Reply reply)
        {
            try
            {
                var e = JsonConvert.DeserializeObject<ApiError>(reply.text);
                if (e != null && e.ErrorCode != null) return e;
            }
            catch (JsonException) { }
            return new ApiError { ErrorCode = reply.status.ToString() };
        }

        protected virtual void ReadResponse(string text) { }

        /// <summary>Yields frames until the current attempt has finished.</summary>
        public IEnumerator WaitForDone()
        {
            while (!IsDone) yield return null;
        }

        /// <summary>Sends the same request again and waits for it.</summary>
        public IEnumerator Retry()
        {
            Send();
            return WaitForDone();
        }
    }

    public class ApiRequest<T> : ApiRequest
    {
        public T response;

        internal ApiRequest(Connection connection, string verb, string path, Dictionary<string, string> query, RequestModel request)
            : base(connection, verb, path, query, request) { }

        protected override void ReadResponse(string text)
        {
            response = JsonConvert.DeserializeObject<T>(text);
        }
    }
}
