using System;
using System.Collections.Generic;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// The value kinds bill items carry: named configuration values and the server entries of a
    /// unit project.
    /// </summary>
    public static class XmValues
    {
        /// <summary>
        /// A named value of an item's configuration.
        /// </summary>
        [Serializable]
        public class Property
        {
            public string Name { get; set; }

            public string Value { get; set; }
        }

        /// <summary>
        /// The configuration values of an item; OnPropertyChanged tells that they changed.
        /// </summary>
        [Serializable]
        public class PropertyList : List<Property>
        {
            [field: NonSerialized]
            public event EventHandler Changed;

            public void OnPropertyChanged()
            {
                EventHandler handler = Changed;
                if (handler != null)
                    handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// A server entry of a unit project's list (its address).
        /// </summary>
        [Serializable]
        public class GcListItem
        {
            public string Address { get; set; }

            public static GcListItem Create(string address)
            {
                return new GcListItem { Address = address };
            }
        }
    }
}
