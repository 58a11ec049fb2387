using System;
using System.Collections.Generic;

namespace GameLib.NotificationCenter
{
    /// <summary>
    /// What a notification carries to its handlers. Messages are pooled between posts.
    /// </summary>
    public class NotificationMessage
    {
        private static readonly Stack<NotificationMessage> _pool = new Stack<NotificationMessage>();

        public string Name { get; private set; }
        public object Source { get; private set; }
        public object UserInfo { get; private set; }

        internal static NotificationMessage Get(string name, object source, object userInfo)
        {
            NotificationMessage msg = _pool.Count > 0 ? _pool.Pop() : new NotificationMessage();
            msg.Name = name;
            msg.Source = source;
            msg.UserInfo = userInfo;
            return msg;
        }

        internal void Release()
        {
            Source = null;
            UserInfo = null;
            _pool.Push(this);
        }

        /// <summary>
        /// Empties the message pool.
        /// </summary>
        public static void Clear()
        {
            _pool.Clear();
        }
    }

    /// <summary>
    /// Named notifications delivered at once, in the order the handlers registered. An observer is
    /// the key under which its handlers can be removed together.
    /// </summary>
    public class NotificationCenter
    {
        private class Observer
        {
            public object key;
            public Action<NotificationMessage> handler;
        }

        private readonly Dictionary<string, List<Observer>> _observers = new Dictionary<string, List<Observer>>();

        public static NotificationCenter Default { get; } = new NotificationCenter();

        public void Register(string name, object observerKey, Action<NotificationMessage> handler)
        {
            if (!_observers.TryGetValue(name, out List<Observer> list))
            {
                list = new List<Observer>();
                _observers[name] = list;
            }
            list.Add(new Observer { key = observerKey, handler = handler });
        }

        /// <summary>
        /// Without a handler every handler of that observer for that name goes.
        /// </summary>
        public void RemoveRegister(string name, object observerKey, Action<NotificationMessage> handler = null)
        {
            if (_observers.TryGetValue(name, out List<Observer> list))
            {
                list.RemoveAll(o => Equals(o.key, observerKey) && (handler == null || o.handler == handler));
            }
        }

        public void Post(string name, object source = null, object userInfo = null, bool deferred = false)
        {
            if (!_observers.TryGetValue(name, out List<Observer> list) || list.Count == 0)
            {
                return;
            }
            NotificationMessage msg = NotificationMessage.Get(name, source, userInfo);
            foreach (Observer observer in list.ToArray())
            {
                if (list.Contains(observer))
                {
                    observer.handler(msg);
                }
            }
            msg.Release();
        }
    }
}
