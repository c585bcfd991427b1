/*
 * Detects and mends 中文要求 items whose Func2 asks for 重点设备定额 but that hold no rations. CheckAndCrate
 * runs only while the add-in setting DemxmbPath is set, and GetParams clears that path, so later
 * checks stop reporting. Operation asks the HeavySetDe form for a ration number and the
 * NotUpdateMc flag, then gathers the same kind of empty items again. For those whose Index equals
 * this error's Index, it rebuilds the item's rations from that number through the ration
 * navigation and commits a change memento.
 */
namespace RaldaZa.QD2013.QdViewShare.问题分析.Actions
{
    using RaldaZa.QD2013;
    using RaldaZa.QD2013.DataProcess;
    using RaldaZa.QD2013.Model;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Web;

    public partial class HeavySetDeError : DocumentError
    {
        private int _index;
        private bool _notUpdateMc;

        /// <summary>
        /// The row offers its mend (the options form, then the rebuild).
        /// </summary>
        public HeavySetDeError()
        {
            base.ShowSetButton = true;
        }

        public static HeavySetDeError CheckAndCrate(CheckArg arg)
        {
            if (string.IsNullOrWhiteSpace(CSettings.AddinSetting.DemxmbPath))
            {
                return null;
            }
            foreach (Dwgc dwgc in arg.Document.Dwgcs)
            {
                foreach (XmItem item in dwgc.XmItems)
                {
                    // An item qualifies only when Fyprivydx and Func1 are blank, Func is exactly
                    // 中文要求 and Func2 is exactly 重点设备定额.
                    if (!string.IsNullOrWhiteSpace(item.Fyprivydx))
                    {
                        continue;
                    }
                    if (string.IsNullOrWhiteSpace(item.Func))
                    {
                        continue;
                    }
                    if (item.Func != "中文要求")
                    {
                        continue;
                    }
                    if (!string.IsNullOrWhiteSpace(item.Func1))
                    {
                        continue;
                    }
                    if (string.IsNullOrWhiteSpace(item.Func2))
                    {
                        continue;
                    }
                    if (item.Func2 != "重点设备定额")
                    {
                        continue;
                    }
                    HeavySetDeError error1 = new HeavySetDeError();
                    error1.Document = arg.Document;
                    error1.Workspace = arg.Workspace;
                    HeavySetDeError error = error1;
                    // If the freshly built error already carries a positive ErrType, it is
                    // returned for the first qualifying item whether or not that item has rations.
                    // Otherwise items that already hold rations are skipped, and the first one
                    // with none is reported as ErrType 4.
                    if (error.ErrType > 0)
                    {
                        return error;
                    }
                    if (item.DeItems.Count != 0)
                    {
                        continue;
                    }
                    error.ErrType = 4;
                    return error;
                }
            }
            return null;
        }

        public override bool Operation()
        {
            if (!this.AskOptions())
            {
                return false;
            }
            // Gathers the qualifying items again without the Fyprivydx test, then keeps those
            // whose Index equals this error's Index. Items in different Dwgcs that share that
            // Index are all rebuilt.
            List<XmItem> source = new List<XmItem>();
            foreach (Dwgc dwgc in base.Document.Dwgcs)
            {
                foreach (XmItem item in dwgc.XmItems)
                {
                    if (string.IsNullOrWhiteSpace(item.Func))
                    {
                        continue;
                    }
                    if (item.Func != "中文要求")
                    {
                        continue;
                    }
                    if (!string.IsNullOrWhiteSpace(item.Func1))
                    {
                        continue;
                    }
                    if (string.IsNullOrWhiteSpace(item.Func2))
                    {
                        continue;
                    }
                    if (item.Func2 != "重点设备定额")
                    {
                        continue;
                    }
                    if (item.DeItems.Count != 0)
                    {
                        continue;
                    }
                    source.Add(item);
                }
            }
            foreach (XmItem item2 in from p in source
                                     where p.Index == this.Index
                                     select p)
            {
                // A blank RationNo passes null, which ResetDe treats as nothing to do, so the mend
                // still returns true with the document unchanged.
                this.ResetDe(item2, string.IsNullOrWhiteSpace(this.RationNo) ? null : new RationData { BH = this.RationNo });
            }
            return true;
        }

        /// <summary>
        /// Rebuilds xm's rations from EndData. Each entry becomes a DeItem with mode fixed at
        /// 1, numbered from 0.
        /// </summary>
        private void ResetDe(XmItem xm, RationData data)
        {
            if (data == null)
            {
                return;
            }
            // Expands the single ration number into the dictionary the reader needs. The reader
            // turns it into RationItems that the navigation manager walks, and ProcessFinish runs
            // before EndData is read.
            Dictionary<string, RationData> rationDatas = data.GetRationDatas();
            // Navigation draws on the ration library, not on the document.
            RationNavigationManager mananger = new RationNavigationManager() {
                IsCalQdPrices = false
            };
            foreach (RationItem item in new RationItemReader(base.Document, rationDatas).ReadRationList())
            {
                mananger.Nav(item);
            }
            mananger.ProcessFinish();
            int index = 0;
            // The old rations are taken out of xm's children before the new ones go in, so the
            // rebuilt list replaces the existing rations rather than adding to them.
            if (xm.DeItems.Count != 0)
            {
                xm.DeItems.ForEach(p => xm.XmItems.Remove(p));
            }
            foreach (RationData data2 in mananger.EndData)
            {
                int num2 = 1;
                // Each DeItem records data.BH, the chosen number, next to its own BH from EndData.
                // It takes Gcgzl and LB from the entry, shares xm's ProjectQdData, and gets
                // NotUpdateMc from the form.
                DeItem info = new DeItem(index, num2, data.BH, data2.BH, null, data2.Gcgzl, data2.LB, xm.ProjectQdData, this.NotUpdateMc);
                info.XmItem = xm;
                info.Parent = xm;
                xm.XmItems.Add(info);
                index++;
            }
            // Commits the rebuilt item to the document as a changed memento.
            IMemento parentMemento = base.Document.GetMemento<XmItem>(xm);
            base.Document.Commit(QdMemento.CreatChangedMemento(parentMemento, base.Document.GetMemento<XmItem>(xm)));
        }

        public override bool GetParams()
        {
            // Runs once per DemxmbPath value. It zeroes MaxRationCount, sets MaxRationRationCount
            // to 500, calls TryUpdateExtand, then clears the path, after which CheckAndCrate
            // returns null until the setting is filled again.
            if (!string.IsNullOrWhiteSpace(CSettings.AddinSetting.DemxmbPath))
            {
                CSettings.AddinSetting.MaxRationCount = 0;
                CSettings.AddinSetting.MaxRationRationCount = 500;
                this.TryUpdateExtand();
                CSettings.AddinSetting.DemxmbPath = null;
            }
            // The return value only reports whether a workspace is attached, whatever happened
            // above.
            if (base.Workspace != null)
            {
                return true;
            }
            return false;
        }

        public override void DefaultSet()
        {
        }

        public override void Check()
        {
        }

        public override int Index
        {
            get
            {
                return this._index;
            }
            set
            {
                this._index = value;
            }
        }

        public bool NotUpdateMc
        {
            get
            {
                return this._notUpdateMc;
            }
            set
            {
                this._notUpdateMc = value;
            }
        }

        /// <summary>
        /// What the options form records: OK gives Success, cancel gives Cancle.
        /// </summary>
        public static readonly HeavySetDeError Success = new HeavySetDeError();
        public static readonly HeavySetDeError Cancle = new HeavySetDeError();

        /// <summary> 定额：the ration the rebuild brings to the item, as chosen in the options form </summary>
        public string RationNo { get; set; }

        /// <summary>
        /// The mend's options, asked in the HeavySetDe form; false when the user cancels.
        /// </summary>
        private bool AskOptions()
        {
            if (base.Document.Info == null)
            {
                // A project made from no template file holds no file information: the form reads an empty one.
                base.Document.Info = new TempleteInfo();
            }
            using (HeavySetDe form = new HeavySetDe { Document = base.Document, HsDeError = this })
            {
                form.Init();
                form.ShowDialog();
                // Compared by reference with the shared Success instance. The form starts with
                // this error in HsDeError, so closing it unchanged counts as a cancel.
                if (form.HsDeError != Success)
                {
                    return false;
                }
                this.NotUpdateMc = form.NotUpdateMc;
                this.RationNo = form.RationNo;
            }
            return true;
        }
    }
}
