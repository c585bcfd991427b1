using System.Collections.Generic;
using System.Data;
using System.Linq;
using RaldaZa.QD2013.Model.组价;

namespace RaldaZa.QD2013.Model
{
    public partial class XmItem
    {
        [System.NonSerialized]
        private DataSet _adapterDataSet;

        [System.NonSerialized]
        private DataSet _zfStore;

        /// <summary>The specialty the bill item is priced in, as the composition library matches it.</summary>
        [System.Xml.Serialization.XmlIgnore, Newtonsoft.Json.JsonIgnore]
        public string MergerSpecialtyTypeCode
        {
            get { return this.SpecialtyName; }
        }

        /// <summary>The rations a composition gives the bill item (shown beside the composition library; not saved).</summary>
        [System.Xml.Serialization.XmlIgnore, Newtonsoft.Json.JsonIgnore]
        public DataSet adapterDataSet
        {
            get { return this._adapterDataSet; }
            set { this._adapterDataSet = value; }
        }

        /// <summary>The store the composition's tables are filled into (not saved).</summary>
        [System.Xml.Serialization.XmlIgnore, Newtonsoft.Json.JsonIgnore]
        public DataSet ZFStore
        {
            get { return this._zfStore ?? (this._zfStore = new DataSet("组价")); }
        }

        /// <summary>The bill item's sub items (its rations), by tree id and code.</summary>
        [System.Xml.Serialization.XmlIgnore, Newtonsoft.Json.JsonIgnore]
        public List<ZjSubItem> XMGL_XMZXMs
        {
            get { return this.XmItems.OfType<XmItem>().Where(x => !x.Deleted).Select(x => new ZjSubItem { DEEPLOOP_FORMAT_TreeNoteID = x.Id, DEEPLOOP_FORMAT_XMBH = x.BH }).ToList(); }
        }
    }
}
