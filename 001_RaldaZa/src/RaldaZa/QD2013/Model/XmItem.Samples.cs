/*
 * Adds to XmItem the sample data a quota carries when a guide calls it. This covers main-material
 * sample rows, standard-conversion sample rows, the conversion values put in, and a main
 * material's execution value. Both lists are created on first read, and the short lower-case
 * members read MC, BH and DW from the item itself. The properties here are marked to be skipped by
 * XML and JSON serialization.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 定额的主材样本（zcs）与标准换算样本（bzs）：指引调用定额时随定额带入的主材取值与换算选择。
    /// </summary>
    public partial class XmItem
    {
        private List<XmItem> _zcs;
        private List<XmItem> _bzs;
        private string[] _bzSample;
        private string _execValue;

        /// <summary>主材样本：各主材行（空位为 null）</summary>
        [XmlIgnore, Newtonsoft.Json.JsonIgnore]
        public List<XmItem> zcs
        {
            // The list is created on first read, so the getter never returns null. Its entries may
            // be null, and getZSample skips them.
            get { return _zcs ?? (_zcs = new List<XmItem>()); }
        }

        /// <summary>标准换算样本：各换算位（未选为 null）</summary>
        [XmlIgnore, Newtonsoft.Json.JsonIgnore]
        public List<XmItem> bzs
        {
            get { return _bzs ?? (_bzs = new List<XmItem>()); }
        }

        /// <summary>主材名称</summary>
        [XmlIgnore, Newtonsoft.Json.JsonIgnore]
        public string mc { get { return MC; } }

        /// <summary>主材编码</summary>
        [XmlIgnore, Newtonsoft.Json.JsonIgnore]
        public string gCode { get { return BH; } }

        /// <summary>主材默认值</summary>
        [XmlIgnore, Newtonsoft.Json.JsonIgnore]
        public string defValue { get; set; }

        /// <summary>主材备注</summary>
        [XmlIgnore, Newtonsoft.Json.JsonIgnore]
        public string imemo { get; set; }

        /// <summary>主材适用的工程类型</summary>
        [XmlIgnore, Newtonsoft.Json.JsonIgnore]
        public string gclxs { get; set; }

        /// <summary>主材排序</summary>
        [XmlIgnore, Newtonsoft.Json.JsonIgnore]
        public int zcpx { get; set; }

        /// <summary>主材的定义：名称与单位</summary>
        public string getDefine()
        {
            // Example: MC "X" and DW "m" give "X|m". A null part becomes empty, so the separator
            // is always present.
            return MC + "|" + DW;
        }

        /// <summary>主材的执行值（未设时为默认值）</summary>
        public string getExecValue()
        {
            // Falls back to defValue only while the stored value is null. Setting "" keeps "", and
            // setting null restores the fallback.
            return _execValue ?? defValue;
        }

        public void setExecValue(string value)
        {
            _execValue = value;
        }

        /// <summary>主材的默认记录（项目的记录）</summary>
        public IMemento getDefaultMemento()
        {
            return CreateMemento();
        }

        /// <summary>
        /// 已放入的换算样本（以“,”连接）；未放入时为 null
        /// </summary>
        public string getCbState(Dictionary<string, string> standardDict)
        {
            // Example: after putBzSample(new[] {"a", "b"}) this returns "a,b"; a null element
            // joins as an empty string.
            return _bzSample == null ? null : string.Join(",", _bzSample);
        }

        /// <summary>放入各空换算位的取值</summary>
        public void putBzSample(string[] props)
        {
            // Keeps the array reference itself, so later changes to that array show in getCbState.
            _bzSample = props;
        }

        /// <summary>编码为 zcid 的主材样本（没有时为 null）</summary>
        public object getZSample(string zcid)
        {
            // Compares codes with ordinal string equality; when codes repeat, the first match
            // wins.
            return zcs.FirstOrDefault(z => z != null && z.gCode == zcid);
        }
    }
}
