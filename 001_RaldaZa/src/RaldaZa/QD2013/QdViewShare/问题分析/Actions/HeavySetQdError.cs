/*
 * Detects and mends 中文要求 items whose Func2 asks for 重点设备清单 but that hold no child listings; DeItem
 * children are not counted. CheckAndCrate runs only while the add-in setting QdtzmbPath is set,
 * and GetParams clears that path after setting the listing limits. Operation asks the HeavySetQd
 * form for a listing number and options, then gathers the empty items again. Under a temporary
 * project-rule cache, it rebuilds each item whose Index matches this error's Index from a
 * ListingData built from that number and the item's MC, DW and SL.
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

    public partial class HeavySetQdError : DocumentError
    {
        private int _index;
        private bool _notUpdateMc;
        private string _qdtzOption;
        private bool _genQdtz;

        /// <summary>
        /// The row offers its mend (the options form, then the rebuild).
        /// </summary>
        public HeavySetQdError()
        {
            base.ShowSetButton = true;
        }

        public static HeavySetQdError CheckAndCrate(CheckArg arg)
        {
            if (string.IsNullOrWhiteSpace(CSettings.AddinSetting.QdtzmbPath))
            {
                return null;
            }
            foreach (Dwgc dwgc in arg.Document.Dwgcs)
            {
                foreach (XmItem item in dwgc.XmItems)
                {
                    // An item qualifies only when Fyprivydx and Func1 are blank, Func is exactly
                    // 中文要求 and Func2 is exactly 重点设备清单.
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
                    if (item.Func2 != "重点设备清单")
                    {
                        continue;
                    }
                    HeavySetQdError error1 = new HeavySetQdError();
                    error1.Document = arg.Document;
                    error1.Workspace = arg.Workspace;
                    HeavySetQdError error = error1;
                    // A positive ErrType on the new error returns it at once for the first
                    // qualifying item. Otherwise items with any non-DeItem child are passed over,
                    // and the first with none is reported as ErrType 4. Example: children [DeItem,
                    // DeItem] count as empty, while [DeItem, XmItem] do not.
                    if (error.ErrType > 0)
                    {
                        return error;
                    }
                    if (item.XmItems.Count(p => !(p is DeItem)) != 0)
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
            // This scan drops the Fyprivydx test, and every gathered item whose Index equals this
            // error's Index is rebuilt, across all Dwgcs.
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
                    if (item.Func2 != "重点设备清单")
                    {
                        continue;
                    }
                    if (item.XmItems.Count(p => !(p is DeItem)) != 0)
                    {
                        continue;
                    }
                    source.Add(item);
                }
            }
            // The temporary rule cache is disposed when the using block ends, after every rebuild
            // has run.
            using (ProjectRuleCache.BeginTemporaryCache())
            {
                foreach (XmItem item2 in from p in source
                                         where p.Index == this.Index
                                         select p)
                {
                    // A blank ListingNo yields null, so ResetQd leaves the item as it is.
                    // Otherwise the listing takes the chosen code together with the item's MC, DW
                    // and SL.
                    this.ResetQd(item2, string.IsNullOrWhiteSpace(this.ListingNo) ? null : new ListingData { ItemCode = this.ListingNo, ItemName = item2.MC, Unit = item2.DW, Xmsl = item2.SL });
                }
                return true;
            }
        }

        /// <summary>
        /// Rebuilds xm's listings. Navigation turns the listing data into EndData, and each entry
        /// becomes a bill under xm numbered from 0 in EndData order.
        /// </summary>
        private void ResetQd(XmItem xm, ListingData data)
        {
            if (data == null)
            {
                return;
            }
            // The reader turns the single listing into ListingItems for the navigation manager,
            // and EndData is read after ProcessFinish. IsCalParentInfo is switched off for this
            // run.
            Dictionary<string, ListingData> listingDatas = data.GetListingDatas();
            ListingNavigationManager mananger = new ListingNavigationManager(base.Document) {
                IsCalParentInfo = false
            };
            foreach (ListingItem item in new ListingItemReader(listingDatas, base.Document).ReadListingList())
            {
                mananger.Nav(item);
            }
            mananger.ProcessFinish();
            int index = 0;
            // Only non-DeItem children are removed; the item's rations stay in place, and the new
            // listings are appended after them.
            if (xm.XmItems.Count(p => !(p is DeItem)) != 0)
            {
                xm.XmItems.Where(p => !(p is DeItem)).ToList().ForEach(p => xm.XmItems.Remove(p));
            }
            foreach (ListingData data2 in mananger.EndData)
            {
                int num2 = data2.Mode;
                // Every new listing shares the level code of the chosen listing and takes Mode,
                // ItemName, Unit, Xmsl and Gljsl from its own EndData entry.
                XmItem info = new XmItem(index, num2, data.GetLevelCode(), data2.ItemName, data2.Unit, data2.Xmsl, data2.Gljsl, xm.ProjectQdData, this.NotUpdateMc);
                info.Parent = xm;
                info.Parent = xm;
                xm.XmItems.Add(info);
                index++;
            }
            // Commits the rebuilt item to the document as one changed memento.
            IMemento parentMemento = base.Document.GetMemento<XmItem>(xm);
            base.Document.Commit(QdMemento.CreatChangedMemento(parentMemento, base.Document.GetMemento<XmItem>(xm)));
        }

        public override bool GetParams()
        {
            // While QdtzmbPath is set, this zeroes MaxListingCount, sets MaxListingRationCount to
            // 500, and clears the path before TryUpdateExtand runs, so CheckAndCrate reports
            // nothing afterwards.
            if (!string.IsNullOrWhiteSpace(CSettings.AddinSetting.QdtzmbPath))
            {
                CSettings.AddinSetting.MaxListingCount = 0;
                CSettings.AddinSetting.MaxListingRationCount = 500;
                CSettings.AddinSetting.QdtzmbPath = null;
                this.TryUpdateExtand();
            }
            if (base.Workspace != null)
            {
                // With a workspace attached, the result is the task data's proc/GenQdtz flag read
                // as a bool; the GenQdtz property filled by the form is a separate value.
                return (base.Workspace.TaskData as ITaskDataProvider).GetItemValue<bool>("proc", "GenQdtz");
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

        public string QdtzOption
        {
            get
            {
                return this._qdtzOption;
            }
            set
            {
                this._qdtzOption = value;
            }
        }

        public bool GenQdtz
        {
            get
            {
                return this._genQdtz;
            }
            set
            {
                this._genQdtz = value;
            }
        }

        /// <summary>
        /// What the options form records: OK gives Success, cancel gives Cancle.
        /// </summary>
        public static readonly HeavySetQdError Success = new HeavySetQdError();
        public static readonly HeavySetQdError Cancle = new HeavySetQdError();

        /// <summary> 清单：the listing the rebuild brings to the item, as chosen in the options form </summary>
        public string ListingNo { get; set; }

        /// <summary>
        /// The mend's options, asked in the HeavySetQd form; false when the user cancels.
        /// </summary>
        private bool AskOptions()
        {
            if (base.Document.Info == null)
            {
                // A project made from no template file holds no file information: the form reads an empty one.
                base.Document.Info = new TempleteInfo();
            }
            using (HeavySetQd form = new HeavySetQd { Document = base.Document, HeavySetQdError = this })
            {
                form.Init();
                form.ShowDialog();
                // Compared by reference with Success. The form is handed this error, so leaving
                // HeavySetQdError unchanged counts as a cancel. NotUpdateMc feeds each new
                // listing, while GenQdtz, QdtzOption and ListingNo are copied as the form leaves
                // them.
                if (form.HeavySetQdError != Success)
                {
                    return false;
                }
                this.NotUpdateMc = form.NotUpdateMc;
                this.GenQdtz = form.GenQdtz;
                this.QdtzOption = form.QdtzOption;
                this.ListingNo = form.ListingNo;
            }
            return true;
        }
    }
}
