/*
 * An HsHlItemOpr that carries a replacement over when a change is copied onto an item. HsCopy
 * takes the first HLItem of the item, looks up the HLItem with the same ID and kind in the log,
 * and finds a descendant with the same UnitId that has not yet been handled. It reports the step
 * through the callback, may rewrite the logged item's expression, and, when SaveHsExp is set,
 * copies eight Qd values onto the found item. ToString adds the log time of the first id in Exp.
 */
using RaldaZa.Data.Expression;
using System;
using System.Collections.Generic;
using System.Linq;
using RaldaZa.Finance;
using System.Windows.Forms;
using RaldaZa.Language;
using RaldaZa.QD2013.Model.XsItemExp;

namespace RaldaZa.QD2013.Model
{
    public class HsReplaceHlOpr : HsHlItemOpr
    {
        bool saveHsExp = true;
        public bool SaveHsExp
        {
            get { return saveHsExp; }
            set { saveHsExp = value; }
        }
        public override HsOpr Excute(XmItem xmItem, long hsId)
        {
            return base.Excute(xmItem, hsId);
        }

        public override void HsCopy(XmItem xm, DePubHsLog dePubHsLog, XmItem curDeItem, List<HLItem> bhChangedHlList, Action<XmItem, string> action)
        {
            HLItem hlBeforeHs = this.FindFirstHl(xm);
            if (hlBeforeHs == null)
            {
                return;
            }
            HLItem hl = dePubHsLog.FindById<HLItem>(hlBeforeHs.ID, hlBeforeHs.Kind);
            if (hl == null)
            {
                return;
            }

            string unId = hlBeforeHs.UnitId;
            var hg = hl.GetMyHLGroupItem();

            // bhChangedHlList is shared between calls: an HLItem already in it is skipped, so each
            // target item is handled at most once per list.
            HLItem hlAfterHs =  xm.FindDescendant(p => p.Kind == ElementKind.HLItem && p.UnitId == unId
            && !bhChangedHlList.Contains((HLItem)p)) as HLItem;
            if (hlAfterHs == null)
            {
                return;
            }
            bhChangedHlList.Add(hlAfterHs);
            // Read from the item found first; they are written onto hlAfterHs only when SaveHsExp
            // is set.
            double myQd = hlBeforeHs.MyQd, cjfyQd = hlBeforeHs.CjfyQd,
                   rggQd = hlBeforeHs.RggQd, rgglQd = hlBeforeHs.RgglQd,
                   glfyQd = hlBeforeHs.GlfyQd, gkQd= hlBeforeHs.GkQd,
                   fxfyQd= hlBeforeHs.FxfyQd, jtfyQd = hlBeforeHs.JtfyQd;
            {
                var ret = action;
                if (ret != null)
                {
                    ret(xm, string.Format("{0}=>{1}:{2}",                                   
                        Locale.GetXmName(hl),Locale.GetXmName(hlAfterHs),Locale.GetXmName(this)));
                }
            }

            //当前定额子目中修改过后，又换人，则以当前换人为准，不用自已的为准
            if (curDeItem != null && curDeItem.GetOutAddExp("hs").IsEquals("wtj"))
            {
                return;
            }

            // For a logged item marked "wtj", the id-0 entry (added or reused by AddHsExp()) takes
            // the joined expression, GetXsExp under a DeItem and GetJxHsExp otherwise. A property
            // undo record for hl is registered, and then hl and its group refresh.
            if (hl.GetOutAddExp("hs").IsEquals("wtj"))
            {
                HlHsExp hsExp = hl.ParentHsExpList.AddHsExp();

                if (hl.Owner is DeItem)
                {
                    hsExp.Exp = hl.ParentHsExpList.GetXsExp();
                }
                else
                {
                    hsExp.Exp = hl.ParentHsExpList.GetJxHsExp();
                }
                MementoCaretaker.AddMemento(new ElementPropsMemento(hl));
                hl.ExpandHsExpComplete();
                hg.ChangedHsExp();
            }
            // hlAfterHs must sit under a JobItem; otherwise this cast throws InvalidCastException.
            JobItem job = (JobItem)hlAfterHs.Parent;
            // A non-empty KeepWage is replaced by a localized text; an empty one stays empty.
            if (!string.IsNullOrEmpty(job.KeepWage))
            {
                job.KeepWage = Language.SLAN_D3D4E47ADB19496095F2137AE11F80FB;
            }

            //保留旧值
            if (SaveHsExp)
            {
                hlAfterHs.MyQd = myQd;
                hlAfterHs.CjfyQd = cjfyQd;
                hlAfterHs.RggQd = rggQd;
                hlAfterHs.RgglQd = rgglQd;
                hlAfterHs.GlfyQd = glfyQd;
                hlAfterHs.GkQd = gkQd;
                hlAfterHs.FxfyQd = fxfyQd;
                hlAfterHs.JtfyQd = jtfyQd;
            }
            // hg is the group of the logged item hl, not of hlAfterHs.
            hg.ReplaceXsItemChanged(hlAfterHs);

        }
        public override string ToString()
        {
            string time = "";
            // The log database is opened only when the first parsed entry has a positive id; time
            // stays empty otherwise, or when the log has no such entry.
            using (HsExpHelper hsHelper = new HsExpHelper(this.Exp))
            {
                if (hsHelper.HsExpList.Count > 0)
                {
                    var tmp = hsHelper.HsExpList[0];
                    if (tmp.HsId > 0)
                    {
                        using (HsLogDbHelper help = new HsLogDbHelper(QdProject.HsDbPath))
                        {
                            var log = help.HsLogPub.FindById(tmp.HsId);
                            if (log != null)
                            {
                                time = log.LogTimeString;
                            }
                        }
                    }
                }

            }
            return string.Format(Language.SLAN_35DD832BE8B44C54889366B8C9624711, Locale.GetXmName(this) + ":"+this.ExpDescript ,time);
        } 

        // Plain values the callers read and write; each keeps the value last set.
        public string Exp { get; set; }
    }
}
