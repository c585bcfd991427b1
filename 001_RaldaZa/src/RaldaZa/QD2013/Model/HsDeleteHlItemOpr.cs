/*
 * A conversion operation that records deleting a consumption item, identified by its id. Excute
 * finds the item in the quota item's DeList items. When the item's parent holds an item of the
 * same Type, Excute fills a log entry named after the conversion id with two operations built from
 * the item's quota name. HsCopy replays the deletion on another quota item: it either removes the
 * item directly or hands a path to a callback. ToString writes the operation as bar-delimited
 * text.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Xml.Serialization;
using RaldaZa.Framework.Core;

namespace RaldaZa.QD2013.Model
{
    public class HsDeleteHlItemOpr : HsHlItemOpr
    {
        public HsDeleteHlItemOpr()
        {
            this.Kind = HsOprKind.DeleteHl;
        }

        public override HsOpr Excute(XmItem xmItem,long hsId)
        {
            DePubHsLogList logList = xmItem.List2<DePubHsLogList>();
            var hl = xmItem.List<DeList,HLItem>().GetFirstItem(x => x.Id == Hlid);
            // When the id is not found, nothing in the log changes and the operation still returns
            // itself.
            if (hl == null)
            {
                return this;
            }

            HLItem hlForHs = hl.Parent.Items.FirstOrDefault(p => p.Type == hl.Type) as HLItem;//工料机中存在与删除的定额有换算关系的项目则需要生成换算
            if (hlForHs != null)
            {
                // The entry is found by name, so id 42 looks for "42换算" and creates an entry with
                // that name if none exists; a rerun with 42 reuses that same entry.
                DePubHsLog newLog = logList.GetItemByName(hsId + "换算");
                if (newLog == null)
                {
                    newLog = logList.Add(hsId);
                    newLog.MC = hsId+"换算";
                }
                newLog.Clear();//重复执行本次换算清空之前的换算
                // Each operation gets its own builder, which carries the log entry's gclAyh and
                // gclByh values as they are at this point.
                object builder1 = new 
                {
                    gclAyh = newLog.gclAyh,
                    gclByh = newLog.gclByh,
                };
                HLItem hl1 = hl;
                // The setter lambda sets DeItemName to the deleted item's quota object text.
                newLog.AddElement(ObjectFactory.Create<DeList1Opr>(builder1,x => x.DeItemName = hl1.DeItemObj.ToString()));

                object builder2 = new 
                {
                    gclAyh = newLog.gclAyh,
                    gclByh = newLog.gclByh,
                };
                HLItem hl2 = hl;
                newLog.AddElement(ObjectFactory.Create<HlNewItemOpr>(builder2,x => x.DeItemName = hl2.DeItemObj.ToString()));
            }

            return this;
        }

        public override void HsCopy(XmItem xm, DePubHsLog dePubHsLog, XmItem curDeItem,List<HLItem> bhChangedHlList, Action<XmItem, string> action)
        {
            DeList list = 
           curDeItem.List<DeList>().FirstOrDefault(de => de.Id == this.Hlid) as DeList;
            
            // When no list matches, CreateItemList<DeList> is called on the target and the method
            // returns without reporting or removing anything.
            if (list == null)
            {
                curDeItem.CreateItemList<DeList>();
                return;
            }
            HLItem hl = list.FirstOrDefault(e => e.Id == this.Hlid) as HLItem;
            if (hl != null)
            {
                // The found item is added to bhChangedHlList before it is deleted, so the caller
                // learns which items changed.
                bhChangedHlList.Add(hl);                 
            }
            // With no callback, the item is removed here. With a callback, it receives xm and a
            // path such as de/deitems/heitem[@id=7] for Hlid 7, and the list is not touched here.
            if (action == null)
            {
                list.RemoveItem(e=>e.Id == Hlid);
            }
            else
            {
                action(xm, string.Format("de/deitems/heitem[@id={0}]", Hlid));
            }
        }

        /// <summary>
        /// Category of the deleted item, written into the operation's text.
        /// </summary>
        public HlHsLb HsLb { get; set; }

        public override string ToString()
        {
            // For Hlid 7 the result is "i:das |2|", then HsLb's text, then "|7".
            return "i:das |2|" + HsLb + "|" + Hlid;
        }
    }
}
