// Stand-in for the Bmob cloud database SDK (cn.bmob.*) and its REST service: a rank server kept in
// memory. Tables hold the rows that clients create or update, and queries (equality, order, limit)
// are answered from them; a unique index posted over REST (see BestHTTP) is kept per table. No
// network address is reached.
using System;
using System.Collections.Generic;
using System.Linq;

namespace cn.bmob.io
{
    public class BmobTable
    {
        public string objectId { get; set; }
        public string createdAt { get; set; }
    }

    /// <summary>Rows whose columns equal the given values, in the given order, at most limit.</summary>
    public class BmobQuery
    {
        internal readonly Dictionary<string, object> equalTo = new Dictionary<string, object>();
        internal string orderDescending;
        internal int limit = 100;

        public BmobQuery WhereEqualTo(string column, object value)
        {
            equalTo[column] = value;
            return this;
        }

        public BmobQuery OrderByDescending(string column)
        {
            orderDescending = column;
            return this;
        }

        public BmobQuery Limit(int count)
        {
            limit = count;
            return this;
        }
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

    public class UpdateCallbackData { }

    public class QueryCallbackData<T>
    {
        public List<T> results { get; internal set; }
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
            rows.Add(Copy(data));
            callback(new CreateCallbackData { objectId = data.objectId, createdAt = data.createdAt }, null);
        }

        /// <summary>Writes the data's columns over the row with that id, which must exist.</summary>
        public void Update<T>(string tableName, string objectId, T data, BmobCallback<UpdateCallbackData> callback) where T : BmobTable
        {
            int index = tables.TryGetValue(tableName, out List<BmobTable> rows) ? rows.FindIndex(r => r.objectId == objectId) : -1;
            if (index < 0)
            {
                callback(null, new BmobException("object not found for " + objectId));
                return;
            }
            data.objectId = objectId;
            data.createdAt = rows[index].createdAt;
            rows[index] = Copy(data);
            callback(new UpdateCallbackData(), null);
        }

        /// <summary>The rows of the table that match the query; a table never written has none.</summary>
        public void Find<T>(string tableName, BmobQuery query, BmobCallback<QueryCallbackData<T>> callback) where T : BmobTable
        {
            IEnumerable<BmobTable> rows = tables.TryGetValue(tableName, out List<BmobTable> all) ? all : new List<BmobTable>();
            foreach (var kv in query.equalTo)
            {
                rows = rows.Where(r => Equals(Value(r, kv.Key), kv.Value)).ToList();
            }
            if (query.orderDescending != null)
            {
                rows = rows.OrderByDescending(r => Value(r, query.orderDescending)).ToList();
            }
            var results = rows.Take(query.limit).Select(r => (T)(object)Copy(r)).ToList();
            callback(new QueryCallbackData<T> { results = results }, null);
        }

        private static object Value(object row, string column)
        {
            return row.GetType().GetField(column)?.GetValue(row) ?? row.GetType().GetProperty(column)?.GetValue(row);
        }

        /// <summary>The server keeps its own copy of a row, as a database would.</summary>
        private static BmobTable Copy(BmobTable row)
        {
            return (BmobTable)typeof(object).GetMethod("MemberwiseClone", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(row, null);
        }

        private static bool SameKeys(object a, object b, string[] keys)
        {
            foreach (string key in keys)
            {
                if (!Equals(Value(a, key), Value(b, key))) return false;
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
