// Stand-in for the Bmob cloud database SDK (cn.bmob.*) and its REST service: a rank server kept in
// memory. Tables hold the rows that clients create; a unique index posted over REST (see BestHTTP)
// is kept per table. No network address is reached.
using System;
using System.Collections.Generic;

namespace cn.bmob.io
{
    public class BmobTable
    {
        public string objectId { get; set; }
        public string createdAt { get; set; }
    }
}

namespace cn.bmob.exception
{
    public class BmobException : Exception
    {
        public BmobException(string message) : base(message) { }
    }
}

namespace cn.bmob.response
{
    public class CreateCallbackData
    {
        public string objectId { get; internal set; }
        public string createdAt { get; internal set; }
    }
}

namespace cn.bmob.http
{
    public delegate void BmobCallback<T>(T resp, cn.bmob.exception.BmobException exception);
}

namespace cn.bmob.api
{
    using cn.bmob.exception;
    using cn.bmob.http;
    using cn.bmob.io;
    using cn.bmob.response;

    public class BmobUnity
    {
        internal static readonly Dictionary<string, List<BmobTable>> tables = new Dictionary<string, List<BmobTable>>();
        internal static readonly Dictionary<string, string[]> uniqueIndexes = new Dictionary<string, string[]>();

        public void Create<T>(string tableName, T data, BmobCallback<CreateCallbackData> callback) where T : BmobTable
        {
            if (!tables.TryGetValue(tableName, out List<BmobTable> rows)) tables[tableName] = rows = new List<BmobTable>();
            if (uniqueIndexes.TryGetValue(tableName, out string[] keys) && rows.Exists(r => SameKeys(r, data, keys)))
            {
                callback(null, new BmobException("duplicate value for unique index " + string.Join(",", keys)));
                return;
            }
            data.objectId = Guid.NewGuid().ToString("N").Substring(0, 10);
            data.createdAt = DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss");
            rows.Add(data);
            callback(new CreateCallbackData { objectId = data.objectId, createdAt = data.createdAt }, null);
        }

        private static bool SameKeys(object a, object b, string[] keys)
        {
            foreach (string key in keys)
            {
                object va = a.GetType().GetField(key)?.GetValue(a) ?? a.GetType().GetProperty(key)?.GetValue(a);
                object vb = b.GetType().GetField(key)?.GetValue(b) ?? b.GetType().GetProperty(key)?.GetValue(b);
                if (!Equals(va, vb)) return false;
            }
            return true;
        }

        /// <summary>The REST call that adds a unique index to a table.</summary>
        internal static int PostTableIndex(string tableName, string[] keys)
        {
            if (!tables.ContainsKey(tableName)) return 404;
            uniqueIndexes[tableName] = keys;
            return 200;
        }
    }
}
