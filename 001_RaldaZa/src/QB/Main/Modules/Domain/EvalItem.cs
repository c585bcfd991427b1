/*
 * Describes one evaluation node for DataContract serialization: a key, its descriptive and
 * class-naming texts, and a list of Evabjpc conditions. Only the members marked DataMember survive
 * a serialization round trip, so Visible, Parent and FHVisible exist only in memory. Clone builds
 * a new item from the text fields and the same condition objects, and EvalTemplate.Clone calls it
 * once per item to copy a whole template.
 */
using QB.Model;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace QB.Main.Modules.Domain
{
    /// <summary>
    /// 评标节点
    /// </summary>
    [DataContract]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class EvalItem
    {
        private Guid _evalConfigItemKey;

        private string _caption;

        private string _description;

        private string _assembly;

        private string _fullClassName;

        /// <summary>
        /// Starts as an empty list so Clone and callers can add without a null check; if the setter
        /// is given null, Clone throws when it enumerates the list.
        /// </summary>
        private List<Evabjpc> _Evabjpcs = new List<Evabjpc>();

        private bool _visible;

        [DataMember]
        public Guid Key
        {
            get { return _evalConfigItemKey; }
            set { _evalConfigItemKey = value; }
        }

        [DataMember]
        public string Name
        {
            get { return _caption; }
            set { _caption = value; }
        }

        [DataMember]
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        [DataMember]
        public string Assembly
        {
            get { return _assembly; }
            set { _assembly = value; }
        }

        [DataMember]
        public string FullClassName
        {
            get { return _fullClassName; }
            set { _fullClassName = value; }
        }

        [DataMember]
        public List<Evabjpc> Evabjpcs
        {
            get { return _Evabjpcs; }
            set { _Evabjpcs = value; }
        }

        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; }
        }

        /// <summary>
        /// Key is left as Guid.Empty, so the copy's EvalItemGuid is null, and Visible, Parent and
        /// FHVisible keep their defaults. The new list holds the same Evabjpc instances, so
        /// changing a condition's flags shows through both items, while adding or removing
        /// conditions affects only one list.
        /// </summary>
        public EvalItem Clone()
        {
            EvalItem item = new EvalItem();
            item.Name = this.Name;
            item.Description = this.Description;
            item.Assembly = this.Assembly;
            item.FullClassName = this.FullClassName;

            foreach (var it in this.Evabjpcs)
            {
                item.Evabjpcs.Add(it);
            }

            return item;
        }

        /// <summary>上级评审项 (null: a top item)</summary>
        public EvalItem Parent { get; set; }

        /// <summary>
        /// The key as 32 hex digits; null while the item has no key.
        /// </summary>
        public string EvalItemGuid
        {
            get { return _evalConfigItemKey == Guid.Empty ? null : _evalConfigItemKey.ToString("N"); }
        }
        /// <summary>
        /// 复核可见: the item is shown in the report of a rechecked (复核) bidder.
        /// </summary>
        public bool FHVisible { get; set; }
    }

}
