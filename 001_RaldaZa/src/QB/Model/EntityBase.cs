/*
 * Gives each entity derived from it a long Id that is assigned lazily: the first read of Id with
 * no stored value draws one from UniqueSequenceGUID.NewId and keeps it, so later reads return the
 * same number.
 */
using System;
using System.Linq.Expressions;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Linq;
using System.Xml.Serialization;
using QB.Fx;

namespace QB.Model
{
    [Serializable]
    [DataContract]
    [ComVisible(false)]
    public abstract class EntityBase : BindableBase
    {
        [NonSerialized]
        [XmlIgnore]
        [IgnoreDataMember]
        public XElement XElement;

        /// <summary>
        /// This is a data member, so a deserialized entity keeps its saved id rather than drawing a
        /// new one.
        /// </summary>
        [DataMember]
        private long? _id { get; set; }

        public long Id
        {
            get
            {
                return _id == null ? NewId() : _id.Value;
            }
            set
            {
                _id = value;
            }
        }

        private long NewId()
        {
            _id = UniqueSequenceGUID.NewId();
            return _id.Value;
        }
        protected EntityBase() { }
    }
}
