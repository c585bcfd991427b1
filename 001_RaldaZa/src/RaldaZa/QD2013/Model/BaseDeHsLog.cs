using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.Framework.Extension;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Base for logged quota adjustments. HsHlData holds the operation as an XML string, and Excute
    /// and UnExcute apply or revert it on an item.
    /// </summary>
    [Serializable]
    public abstract class BaseDeHsLog : IdentElement, IMemento
    {
        private string _hsHlData;
        private HsType _HsType;
        private string _Ident;

        protected BaseDeHsLog()
        {
        }

        protected BaseDeHsLog(object owner)
            : base(owner)
        {
        }

        public abstract void UnExcute(XmItem xmItem);
        public abstract void Excute(XmItem xmItem);
        public string HsHlData { get { return _hsHlData; } set { _hsHlData = value; } }
        public HsType HsType { get { return _HsType; } set { _HsType = value; } }
        public string HsIdent
        {
            get { return _Ident; }
            set { _Ident = value; }
        }

        public virtual void HsCopy(XmItem xmItem, XmItem curXmItem, List<HLItem> bhChangedHlList, Action<XmItem, string> action)
        {



        }



        public  string GetCaption()


        {
            // The XML is parsed on every read of Caption. Null, empty or malformed HsHlData throws
            // here.
            XElement elOpr = XElement.Parse(HsHlData);

            return HsUtils.GetXmlDehsLogCaption(elOpr, HsType);
        }

        /// <summary>
        /// Derived from HsHlData, so it is left out of XML serialization.
        /// </summary>
        [XmlIgnore]
        public string Caption
        {
            get { return GetCaption(); }
        }

        // Plain values the callers read and write; each keeps the value last set.
        public string NewContent { get; set; }
        public double NowTeHe { get; set; }
        public string Operations { get; set; }
        public int RankID { get; set; }

        /// <summary>
        /// 基价 and 系数 of an inserted adjustment, as HLList hands them to HLItem.BeCrHs (bj, xs).
        /// </summary>
        public double Value { get; set; }
        public double Value1 { get; set; }

        /// <summary>
        /// A shallow copy, so each HL line holds its own log object (HLList.BaseHs).
        /// </summary>
        public BaseDeHsLog Clone()
        {
            return (BaseDeHsLog)MemberwiseClone();
        }

        /// <summary>
        /// The adjustment this log belongs to, its kind, and the code of the HL line it was
        /// made on.
        /// </summary>
        public long HsId { get; set; }
        public HlHsLb HsLb { get; set; }
        public string Bh { get; set; }

        /// <summary>
        /// As a record kept with its ration (XmItem.RefCollections): the log itself is the record; undoing the
        /// record does not take the conversion off (UnExcute does).
        /// </summary>
        public IMemento Undo()
        {
            return null;
        }

        public void FocusToElement(Action<object> focusAction)
        {
            if (focusAction != null) focusAction(this);
        }

        [XmlIgnore]
        [Newtonsoft.Json.JsonIgnore]
        public IElement GetElement
        {
            get { return this; }
        }

        public void UndoIt()
        {
        }

        public MementoKind GetKind()
        {
            return MementoKind.DataChange;
        }
    }
}
