using System.Collections.Generic;

namespace UIFramework
{
    /// <summary>
    /// The player's profile as the server would hand it over: every field also stays in _data,
    /// which is what gets saved.
    /// </summary>
    public class PlayerBaseData
    {
        protected Dictionary<string, object> _data = new Dictionary<string, object>();

        public string userId { get; protected set; }
        public string userName { get; protected set; }

        public Dictionary<string, object> Data
        {
            get { return _data; }
        }

        public virtual void ReloadData(Dictionary<string, object> data)
        {
        }
    }
}
