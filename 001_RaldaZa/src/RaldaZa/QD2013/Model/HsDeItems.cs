/*
 * Defines undoable edit operations on an XmItem. Each Excute applies one change and returns
 * another operation that reverses it. Adding and deleting a DeLink, or a Demc string, return each
 * other. Adding an HL row returns an HsDeleteHlItemOpr, and a property update returns an update
 * holding the old value. ToString writes each operation as a one-line XML element.
 * HsAddHlItemOpr.HsCopy also rebuilds a DePubHsLog's HsHlData into a Data element that describes a
 * copied HL row and its recomputed child coefficients.
 */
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
    /// Adds a DeLink keyed by Deid; the inverse it returns is an HsDeleteDeLinkOpr with the same
    /// Deid.
    /// </summary>
    public class HsAddDeLinkOpr : HsBaseDeItemOpr
    {
        public HsAddDeLinkOpr() : base() { }
        public override HsOpr Excute(XmItem xmItem, long hsId)
        {
            // Any existing link whose Ident equals Deid is removed before a fresh DeLink carrying
            // Deid is appended at the end of the list.
            var deLink = xmItem.DeLinks.Find(x => x.Ident == Deid);
            if (deLink != null) xmItem.DeLinks.Remove(deLink);
            deLink = new DeLink();
            deLink.Deid = Deid;
            xmItem.DeLinks.Add(deLink);
            return new HsDeleteDeLinkOpr() { Deid = Deid };

        }

    }

    /// <summary>
    /// Restores a Demc entry by name; Excute returns an HsDeleteDemcOpr for the same string.
    /// </summary>
    public class HsAddDemcOpr : HsOpr
    {
        public string AddStr { get; set; }
        public HsAddDemcOpr() : base() { }
        public override HsOpr Excute(XmItem xmItem, long hsId)
        {
            IMemento memento;
            DeMc deMc=null;
            // AddStr is both the lookup key and the new McName; when the key is absent from
            // JeMcOnly nothing changes, but the inverse is still returned.
            if (xmItem.JeMcOnly.TryGetValue(AddStr, out memento))
                deMc = (XmMcColItem )memento;
            if (deMc != null)
                deMc.McName = this.AddStr;
            var xmNewHs = new HsDeleteDemcOpr();

            xmNewHs.DeleteStr = AddStr;
            return xmNewHs;

        }
        /// <summary>
        /// XAttribute rejects a null value, so AddStr must be set before ToString is called.
        /// </summary>
        public override string ToString()
        {
            XElement elDeMc = new XElement("addDemc");

            elDeMc.Add(new XAttribute("addstr", this.AddStr));

            return elDeMc.ToString(SaveOptions.DisableFormatting);
        }


    }
    /// <summary>
    /// Inserts a new HL row under the row identified by ParentIdent and records the new row's XML
    /// in HlData.
    /// </summary>
    public class HsAddHlItemOpr:HsHlItemOpr
    {
        public HsAddHlItemOpr() : base() { }
        public override HsOpr Excute(XmItem xmItem, long hsId)
        {
            //得到父
            IMemento memento;
            xmItem.HLItems.Memos.TryGetValue(this.ParentIdent,out memento);
            XmHlColItem xmParentHl=memento as XmHlColItem;
            var xmNewHl =xmItem.HLItems.CreateNewChildItem();
            xmNewHl.MyParentItem = xmParentHl;
            xmNewHl.Ident = Hlid;
            // Serialization happens after MyParentItem and Ident are assigned; the inverse
            // operation only needs Hlid.
            this.HlData = xmNewHl.XmlSerialize();
            xmItem.HlSumItems.Add(xmNewHl);
            xmParentHl.IsLinked = true;
            var newLog = new HsDeleteHlItemOpr { Hlid = Hlid };
            return newLog;
        }

        /// <summary>
        /// Builds the record of a copied HL row for dePubHsLog. It works out a conversion count and
        /// adds a main-material HL row when the parent is not found under xurXmItem. It appends the
        /// row name to the fixsuMc or basicMc text and writes per-child coefficients under gljs.
        /// Finally it replaces dePubHsLog.HsHlData with the assembled Data element.
        /// </summary>
        public override void HsCopy(XmItem xm, DePubHsLog dePubHsLog, XmItem xurXmItem, List<HLItem> bhChangedHlList, Action<XmItem, string> action)
        {
            int parenthscount;
            // The parent's count comes from dePubHsLog when one is given. Otherwise it comes from
            // the first HS log in xm that contains the parent HL row, and defaults to 1 when there
            // is none.
            if (dePubHsLog != null)
            {
                parenthscount = dePubHsLog.HSCount;
            }
            else
            {
                //获取父的hs的数量
                var parentLogs = xm.HsItems.HsColItems.FindAll(x => x.HlItems.Exists(y => y.Ident == this.ParentIdent));

                if (parentLogs.Count == 0) {
                    parenthscount = 1;
                } else {
                    DePubHsLog parentHsLog = (DePubHsLog)parentLogs.First();
                    parenthscount = parentHsLog.HSCount;
                } 
            }
            // Example: if HsXs divided by the value from JsGcsdHsxs is 2.5 and parenthscount is 3,
            // the product 7.5 is truncated to 7. A result of 0 skips the tallying and the gljs
            // rows below.
            int tmpHscount = (int)(xurXmItem.GcsdItem.HsXs / dePubHsLog.HsHlData.JsGcsdHsxs() * parenthscount);

            XElement elDepubHs = new XElement("Data");

            //判断父是不是清单项
            var xmparentMultiItem = xurXmItem.FindPreXmItem((hl) =>
            {
                return hl.Ident == this.ParentIdent;
            });


            int isnew=0;
            // A null result means the parent HL row is not reachable from xurXmItem; this is the
            // main-material case, where a row is synthesized.
            if( xmparentMultiItem==null){
                //主材，父不在工程中
               
                //在hl 中增加
                var joXml = dePubHsLog.HsHlData;
                // ifquota is 1 only when the GL type for this gldm/glmc pair is 2; otherwise it is
                // 0.
                int ifquota = xm.VmGcGljsModels.get_GlType(joXml.GetAttrValue("gldm"), joXml.GetAttrValue("glmc")) == 2
                    ? 1
                    : 0;
                // The synthesized row uses 0 for xh and pxbh and xurXmItem.Ident as divident. It
                // joins gldm and glmc with a hyphen in bhgshclh. pxbh is overwritten further down.
                string s = string.Format("<Row xh=\"{0}\" pxbh=\"{1}\" divident=\"{2}\" gljsItemIdent=\"\" jsgssm=\"\" parentIdent=\"{3}\" bzcjs=\"0\" bhgshclh=\"{4}-{5}\" synchhtozyl=\"False\" zygclmc=\"\" xzobj=\"\" lxobj=\"{6}\" zzbxs=\"\" rownum=\"\" ifquota=\"{7}\"  />", isnew,isnew, xurXmItem.Ident, this.ParentIdent, joXml.GetAttrValue("gldm"), joXml.GetAttrValue("glmc"), 0, ifquota);
                this.HlData = s;
                // The row is also added to xm.HLItems, and from here HlData holds this synthesized
                // row.
                xm.HLItems.Add(HlData.XmlDeSerializer().Element("Row"));
            }

            // hldm is read from HlData before the copy is made; it decides the classification
            // branch below.
            string hldm = this.HlData.GetAttrValue("gldm");
            XElement elHlCopy = XElement.Parse(this.HlData);
            var zygclmc = HsUtil.GetParentGcCaption(xurXmItem, this.ParentIdent);
            XAttribute xaZygclmc = elHlCopy.Attribute("zygclmc");
            if (xaZygclmc == null)
            {
                xaZygclmc = new XAttribute("zygclmc", "");
                elHlCopy.Add(xaZygclmc);
            }
            // zygclmc is always present on the copy, and it is empty when no parent caption is
            // found.
            xaZygclmc.SetValue(zygclmc == null ? "" : zygclmc);
            if (xurXmItem != null)
            {
                //固定子目
                XAttribute xaCopyHlFixDemcCount = elHlCopy.Attribute("fixsuDemc");
                // fixsuDemc and basicDemc default to 0 when absent, so the increments below can
                // cast them to int.
                if (xaCopyHlFixDemcCount == null)
                {
                    xaCopyHlFixDemcCount = new XAttribute("fixsuDemc", 0);
                    elHlCopy.Add(xaCopyHlFixDemcCount);
                }
                //基价子目同类的个数
                XAttribute xaCopyHlBasicDemcCount = elHlCopy.Attribute("basicDemc");
                if (xaCopyHlBasicDemcCount == null)
                {
                    xaCopyHlBasicDemcCount = new XAttribute("basicDemc", 0);
                    elHlCopy.Add(xaCopyHlBasicDemcCount);
                }
                if (tmpHscount != 0)
                {
                    // Branch order: a code containing an uppercase H (ordinal, so a lowercase h
                    // does not match), then a code listed in MHsFactorHelper.HsFactor, are both
                    // counted as fixed. Otherwise, unless the code is a custom action, it is
                    // counted as basic. Each branch appends glmc to the matching text attribute on
                    // ElDeHsCopy.
                    if (hldm != null && hldm.IndexOf("H", StringComparison.Ordinal) > -1)
                    {
                        dePubHsLog.ElDeHsCopy.Attribute("fixsuMc").Value += string.Format("换算{0}", this.HlData.GetAttrValue("glmc"));
                        xaCopyHlFixDemcCount.SetValue((int)xaCopyHlFixDemcCount + 1);
                    }
                    else if (MHsFactorHelper.HsFactor.Any(code =>
                    {
                        return hldm == code.DemcBM;
                    }))
                    {
                        dePubHsLog.ElDeHsCopy.Attribute("fixsuMc").Value += string.Format("{0}.", this.HlData.GetAttrValue("glmc"));
                        xaCopyHlFixDemcCount.SetValue((int)xaCopyHlFixDemcCount + 1);
                    }
                    else if (!HsUtil.IsCustomAction(hldm))
                    {
                        dePubHsLog.ElDeHsCopy.Attribute("basicMc").Value += string.Format("{0}.", this.HlData.GetAttrValue("glmc"));
                        xaCopyHlBasicDemcCount.SetValue((int)xaCopyHlBasicDemcCount + 1);
                    }

                    double hlsl;
                    // Each child of the new HL row in xurXmItem gets its coefficient recomputed
                    // from tmpHscount. The rows collect under one gljs element created on the
                    // first child, and action is invoked once per child with its HlGuid.
                    var hlNewXm = HsUtil.FindPreViewHl(xurXmItem.HLItems, this.Hlid);
                    hlNewXm.ChildItems.ForEach(
                       xm0 =>
                        {
                            hlsl = xm0.GetGljsXs(tmpHscount);
                            var elGljs = elDepubHs.Element("gljs");
                            var elRow = new XElement("row", new XAttribute("hlguid", xm0.HlGuid), new XAttribute("hlnewxs", hlsl));
                            if (elGljs == null) elDepubHs.Add(new XElement("gljs", elRow));
                            else elGljs.Add(elRow);
                            action(xurXmItem, xm0.HlGuid.ToString());
                        });

                }

                // pxbh on the copy becomes xurXmItem.Ident, replacing any earlier value, including
                // the 0 in a synthesized row.
                elHlCopy.Attribute("pxbh").Value = xurXmItem.Ident.ToString();


                // Data ends up with gljs first (when present), then ElDeHsCopy, then AddData
                // wrapping the row copy. HsHlData is overwritten last because its old contents
                // were read earlier in this method.
                elDepubHs.Add(dePubHsLog.ElDeHsCopy);
                elDepubHs.Add(new XElement("AddData", elHlCopy));
                dePubHsLog.HsHlData = elDepubHs.ToString(SaveOptions.DisableFormatting);
            }

        }

        /// <summary>
        /// HlData is written as an attribute value, so the row XML is escaped inside it; a null
        /// HlData makes XAttribute throw.
        /// </summary>
        public override string ToString()
        {

            XElement elOpr = new XElement("addHlItem");
            elOpr.Add(new XAttribute("hlData", this.HlData));
            elOpr.Add(new XAttribute("ParentIdent", this.ParentIdent));
            elOpr.Add(new XAttribute("hlident", this.Hlid));
            elOpr.Add(new XAttribute("customAction", IsCustomAction));
            return elOpr.ToString(SaveOptions.DisableFormatting);


        }
    }
    /// <summary>
    /// Base class for operations that target a DeLink by Deid.
    /// </summary>
    public class HsBaseDeItemOpr : HsOpr
    {
        public HsBaseDeItemOpr() : base() { }
        private long _Deid;
        public long Deid
        {
            get { return _Deid; }
            set { _Deid = value; }
        }

        /// <summary>
        /// Type is the runtime class name, so subclasses serialize distinctly, for example &lt;Opr
        /// Type="HsAddDeLinkOpr" Deid="7"/&gt;.
        /// </summary>
        public override string ToString()
        {
            XElement elOpr = new XElement("Opr");

            elOpr.Add(new XAttribute("Type", GetType().Name));
            elOpr.Add(new XAttribute("Deid", Deid));

            return elOpr.ToString(SaveOptions.DisableFormatting);
        }
    }

    /// <summary>
    /// Base class for operations that target an HL row by Hlid; ToString uses the same Opr shape as
    /// HsBaseDeItemOpr.
    /// </summary>
    public class HsBaseHlItemOpr : HsOpr
    {
        private long _Hlid;

        public HsBaseHlItemOpr() : base() { }
        public long Hlid
        {
            get { return _Hlid; }
            set { _Hlid = value; }
        }

        public override string ToString()
        {
            XElement elOpr = new XElement("Opr");

            elOpr.Add(new XAttribute("Type", GetType().Name));
            elOpr.Add(new XAttribute("Hlid", Hlid));

            return elOpr.ToString(SaveOptions.DisableFormatting);
        }
    }

    /// <summary>
    /// Sets one named property on an HL summary row. The inverse is the same operation carrying the
    /// previous value, so running the pair restores the original.
    /// </summary>
    public class HsUpdateHlPropOpr : HsBaseHlItemOpr
    {
        private string _PropName;
        private string _PropValue;
        public string PropName
        {
            get { return _PropName; }
            set { _PropName = value; }
        }

        public string PropValue
        {
            get { return _PropValue; }
            set { _PropValue = value; }
        }
        public HsUpdateHlPropOpr() : base() { }
        public override HsOpr Excute(XmItem xmItem, long hsId)
        {
            IMemento memento;

            // The row is looked up with Hlid as a string key; the cast throws if the stored
            // memento is not an XmHlSumItem.
            xmItem.HlSumItems.Find(Hlid.ToString(),out memento);
            var eS = (XmHlSumItem)memento;
            // The old value is read before the change so that the inverse can put it back.
            var oldValue = eS.PropertyGet(PropName);
            eS.PropertyChangeWithNoPublish(PropName, PropValue);
            return new HsUpdateHlPropOpr() { Hlid = Hlid, PropName = PropName, PropValue = oldValue };
                
        }


       



        /// <summary>
        /// XAttribute throws on a null value, so PropName and PropValue must be non-null when this
        /// runs.
        /// </summary>
        public override string ToString()
        {
            XElement elOpr = new XElement("HlPropChange");
            elOpr.Add(new XAttribute("Typex", "HlPropChange"));
            elOpr.Add(new XAttribute("Hlid", Hlid));
            elOpr.Add(new XAttribute("PropName", PropName));
            elOpr.Add(new XAttribute("PropValue", PropValue));

            return elOpr.ToString(SaveOptions.DisableFormatting);
        }
    }

    /// <summary>
    /// Shared data for HL row operations: the row XML, the parent's ident, a custom-action flag,
    /// and Idx, which ToString does not write.
    /// </summary>
    public class HsHlItemOpr : HsBaseHlItemOpr
    {
        public string HlData { get; set; }
        public long ParentIdent { get; set; }
        private bool _IsCustomAction;
        public bool IsCustomAction { get { return _IsCustomAction; } set { _IsCustomAction = value; } }
        public int Idx { get; set; }
        public override string ToString()
        {
            XElement elOpr = new XElement("addHlItem");
            elOpr.Add(new XAttribute("hlData", this.HlData));
            elOpr.Add(new XAttribute("ParentIdent", this.ParentIdent));
            elOpr.Add(new XAttribute("hlident", this.Hlid));
            elOpr.Add(new XAttribute("customAction", IsCustomAction));
            return elOpr.ToString(SaveOptions.DisableFormatting);
        }
    }

    /// <summary>
    /// Removes the DeLink whose Ident equals Deid and returns an HsAddDeLinkOpr for it; returns
    /// null when no such link exists.
    /// </summary>
    public class HsDeleteDeLinkOpr : HsBaseDeItemOpr
    {
        public HsDeleteDeLinkOpr() : base() { }
        public override HsOpr Excute(XmItem xmItem, long hsId)
        {
            var deLink = xmItem.DeLinks.Find(x => x.Ident == Deid);
            IMemento memento;
            if (deLink != null)
            {
                // The inverse is also appended to the DeHsLog stored in JeDeOnly under Deid, so
                // that log lists the removed link.
                xmItem.JeDeOnly.TryGetValue(Deid, out memento);
                DeHsLog dehsLog = (DeHsLog)memento;
                HsAddDeLinkOpr hsAddDeItem = new HsAddDeLinkOpr();
                hsAddDeItem.Deid = deLink.Ident;
                xmItem.DeLinks.Remove(deLink);
                dehsLog.LogItems.Add(hsAddDeItem);
                return hsAddDeItem;
            }
            return null;




        }
    }
    /// <summary>
    /// Paired with HsAddDemcOpr through the same string.
    /// </summary>
    public class HsDeleteDemcOpr : HsOpr
    {

        public string DeleteStr { get; set; }
        public HsDeleteDemcOpr() : base() { }
        public override HsOpr Excute(XmItem xmItem, long hsId)
        {
            IMemento memento2;
            // Returns null when DeleteStr is not a key in JeMcOnly. Otherwise it returns an
            // HsAddDemcOpr for the same string and leaves xmItem as it is.
            var hasSub=xmItem.JeMcOnly.TryGetValue(DeleteStr, out memento2);
            if (!hasSub) return null;

            var xmNewHs = new HsAddDemcOpr();
            
            xmNewHs.AddStr = DeleteStr;
            return xmNewHs;

        }
        public override string ToString()
        {
            XElement elOpr = new XElement("addDemc");
            // deleteStr is escaped by AddBackslashAroundBrackets before it is stored.
            elOpr.Add(new XAttribute("deleteStr", AddBackslashAroundBrackets(this.DeleteStr)));

            return elOpr.ToString(SaveOptions.DisableFormatting);
        }
        /// <summary>
        /// Inserts a backslash after each '*' whose whole preceding text parses as a number, and
        /// before every '(' and ')'. Example: a(b) becomes a\(b\). Each step of 2 skips the
        /// inserted backslash and the bracket, so the same bracket is not found again.
        /// </summary>
        private static string AddBackslashAroundBrackets(string input)
        {
            int index = 0;
            double result;
            while ((index = input.IndexOf("*", index)) != -1)
            {
                // The number test uses the text from the start of the string up to the '*', not
                // only the token just before it.
                if (ExceptionUtil.IsNumberic(input.Substring(0, index), out result))
                {
                    input = input.Insert(index + 1, "\\");
                    index++;
                }
                index++;
            }
            index = 0;
            while ((index = input.IndexOf("(", index)) != -1)
            {
                input = input.Insert(index, "\\");
                index += 2;
            }
            index = 0;
            while ((index = input.IndexOf(")", index)) != -1)
            {
                input = input.Insert(index, "\\");
                index += 2;
            }
            return input;
        }

    }
}
