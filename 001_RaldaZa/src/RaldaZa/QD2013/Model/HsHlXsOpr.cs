/*
 * A conversion operation that changes a consumption item by an expression. It carries the
 * expression, the conversion category and the material codes. Excute adds a log entry for the
 * conversion id and category, sets the entry's HlIdent and Lb from this operation, and places one
 * HsHlOpr in it holding copies of Exp, HsLb, Clbh and ExClbh. ToString writes a fixed prefix
 * followed by this object's XML serialization, with the declaration and the schema namespace
 * declarations removed.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using System.Data;
using RaldaZa.Framework.Core;
using RaldaZa.QD2013.Model.控制价;
using RaldaZa.Framework.FrameAction.Memento;
namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 增加换算的操作
    /// </summary>
    public class HsHlXsOpr : HsOpr
    {
        public HsHlXsOpr()
        {
            this.OprType = HsOprType.HlXs;
        }
        private string _exp;
        /// <summary>
        /// 工料机换算表达式
        ///  如 1.1*人@K7 表示当前工料机 定额含量增加1.1倍 K7是定额含量
        ///  如10%*人@R表示当前人工实际发生单价增加10%
        /// </summary>
        public string Exp
        {
            get { return _exp; }
            set { _exp = value; }
        }
        private HlHsLb _hsLb;

        /// <summary>
        /// 换算类别
        /// </summary>
        public HlHsLb HsLb
        {
            get { return _hsLb; }
            set { _hsLb = value; }
        }

        private string _clbh;
        /// <summary>
        /// 要换算的材料编码
        /// </summary>
        public string Clbh
        {
            get { return _clbh; }
            set { _clbh = value; }
        }

        private string _exClbh;
        /// <summary>
        /// 要换算的材料编码
        /// </summary>
        public string ExClbh
        {
            get { return _exClbh; }
            set { _exClbh = value; }
        }

        public override HsOpr Excute(XmItem xmItem,long hsId)
        {
            DePubHsLogList logList = xmItem.List2<DePubHsLogList>();
            DePubHsLog newLog = logList.Add(hsId, this.HsLb);
            newLog.HlIdent = this.HlId;
            newLog.Lb = this.Lb;
            // The builder is empty; all four values reach the new HsHlOpr only through the setter
            // lambda.
            object builder = new
            {
            };
            newLog.AddElement(ObjectFactory.Create<HsHlOpr>(builder,x => {
            x.Exp = Exp;
            x.HsLb = HsLb;
            x.Clbh = Clbh;
            x.ExClbh = ExClbh;
            }));
            return this;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder("h|hsOpr:hs^1|");
            // The serializer is built for the runtime type, so a derived class writes its own
            // properties too.
            XmlSerializer ser = new XmlSerializer(this.GetType());
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            System.IO.StreamWriter w = new System.IO.StreamWriter(ms, Encoding.UTF8);
            w.AutoFlush = true;
            ser.Serialize(w, this);
            // GetBuffer returns the whole backing array, including zero-filled unused capacity.
            // Dropping zero bytes keeps that padding out of the decoded text.
            string ret = Encoding.UTF8.GetString(ms.GetBuffer().Where(x => x > 0).ToArray());
            // These two replacements remove the xsd and xsi namespace declarations that
            // XmlSerializer adds to the root element.
            ret = ret.Replace(string.Format("xmlns:xsd=\"{0}\"", Utils.XMLSchemaNamespace), "");
            ret = ret.Replace(string.Format("xmlns:xsi=\"{0}\"", Utils.XMLSchemaInstance), "");
            // The text is kept from the first '>' onward, which drops the XML declaration. For
            // example, "<?xml ...?><HsHlXsOpr" becomes "><HsHlXsOpr".
            ret = ret.Substring(ret.IndexOf('>'));
            sb.Append(ret);
            // The text is already read by this point, and AutoFlush ensured Serialize's output
            // reached the stream first. Closing the writer also closes the stream.
            w.Close();
            ms.Dispose();
            return sb.ToString();
        }
    }
}
