// Stand-in for BestHTTP: requests never reach the network. Those for the Bmob REST service are
// answered by its in-memory stand-in (cn.bmob.api); any other host answers no response.
using System;
using System.Collections.Generic;
using System.Text.Json;

namespace BestHTTP
{
    public enum HTTPMethods { Post }

    public delegate void OnRequestFinishedDelegate(HTTPRequest originalRequest, HTTPResponse response);

    public class HTTPResponse
    {
        public int StatusCode { get; internal set; }
    }

    public class HTTPRequest
    {
        private readonly OnRequestFinishedDelegate _callback;

        public Uri Uri { get; }
        public HTTPMethods MethodType { get; }
        public byte[] RawData { get; set; }
        public object Tag { get; set; }

        public HTTPRequest(Uri uri, HTTPMethods methodType, OnRequestFinishedDelegate callback)
        {
            Uri = uri;
            MethodType = methodType;
            _callback = callback;
        }

        /// <summary>
        /// Headers are dropped in this stub; BestHTTP sends them with the request.
        /// </summary>
        public void AddHeader(string name, string value) { }

        public HTTPRequest Send()
        {
            HTTPResponse response = null;
            string[] path = Uri.AbsolutePath.Trim('/').Split('/');
            if (Uri.Host.EndsWith("bmob.cn") && MethodType == HTTPMethods.Post && path.Length == 3 && path[1] == "tableIndex")
            {
                var body = JsonSerializer.Deserialize<JsonElement>(RawData);
                var keys = new List<string>();
                foreach (JsonElement k in body.GetProperty("keys").EnumerateArray()) keys.Add(k.GetString());
                int status = cn.bmob.api.BmobUnity.PostTableIndex(path[2], keys.ToArray());
                response = new HTTPResponse { StatusCode = status };
            }
            // The callback runs inside Send, before it returns; BestHTTP calls it later, once the
            // request has ended.
            _callback?.Invoke(this, response);
            return this;
        }
    }
}
