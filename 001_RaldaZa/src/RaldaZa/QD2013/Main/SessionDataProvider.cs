using System.Collections.Generic;

namespace RaldaZa.QD2013.Main
{
    /// <summary>
    /// The session's properties by key (SessionData), and the state of the system service the
    /// session is signed in to: GetSysInfo gives the service's users as segments each starting with
    /// 'V'; without a sign-in there is none and GetSysInfo2 gives the user info shown instead.
    /// </summary>
    public class SessionDataProvider
    {
        /// <summary>
        /// A missing key reads as null.
        /// </summary>
        public class PropertyBag
        {
            private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

            public object this[string key]
            {
                get
                {
                    object value;
                    return this._values.TryGetValue(key, out value) ? value : null;
                }
                set
                {
                    if (value == null)
                    {
                        this._values.Remove(key);
                    }
                    else
                    {
                        this._values[key] = value;
                    }
                }
            }
        }

        private readonly PropertyBag _properties = new PropertyBag();

        public PropertyBag Properties
        {
            get { return this._properties; }
        }

        /// <summary>
        /// The system state the signed-in service reported; "" when none is signed in.
        /// </summary>
        public string SysInfo { get; set; }

        public string GetSysInfo()
        {
            return this.SysInfo ?? "";
        }

        public string GetSysInfo2()
        {
            return this.Properties[SessionData.用户信息] as string;
        }

        /// <summary>
        /// The signed-in user's work number, null when none is signed in.
        /// </summary>
        public string GetGongHao()
        {
            return this.Properties[SessionData.工号] as string;
        }
    }
}
