namespace RaldaZa.QD2013.QdViewShare.问题分析.Actions
{
    using RaldaZa.QD2013;
    using RaldaZa.QD2013.Model;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// CheckAndCrate never reports this error and GetParams returns false. Operation runs only when
    /// it is called directly.
    /// </summary>
    public class QdStandardError : DocumentError
    {
        private int _index;
        private string _listing;

        public static QdStandardError CheckAndCrate(CheckArg arg)
        {
            return null;
        }

        /// <summary>
        /// Collects "选择工程建设项目总投资统计表子目" items whose first listing has an Index of at most 0xe8
        /// (232). For the item with this Index, it can replace the listings with one built from
        /// Listing, then sets GenListing on every listing.
        /// </summary>
        public override bool Operation()
        {
            List<XmItem> source = new List<XmItem>();
            foreach (Dwgc dwgc in base.Document.Dwgcs)
            {
                foreach (XmItem item in dwgc.XmItems)
                {
                    if (item.Func != "选择工程建设项目总投资统计表子目")
                    {
                        continue;
                    }
                    if (item.XmChildren.ListingInfos.Count == 0)
                    {
                        continue;
                    }
                    ListingInfo info = item.XmChildren.ListingInfos[0];
                    if (info.Index > 0xe8)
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
                // When Listing is blank, the existing listings are kept and only their GenListing
                // is set.
                string listing = this.Listing;
                if (!string.IsNullOrWhiteSpace(this.Listing))
                {
                    if (item2.XmChildren.ListingInfos.Count != 0)
                    {
                        item2.XmChildren.ListingInfos.Clear();
                    }
                    ListingInfo info2 = new ListingInfo(0, 1, new LevelCode("0"), listing, base.Document.ProjectInfo.Name, base.Document.ProjectInfo.Name, base.Document.ProjectInfo.Name, item2.ProjectQdData, false);
                    info2.XmItem = item2;
                    info2.Parent = item2.XmChildren;
                    item2.XmChildren.ListingInfos.Add(info2);
                    IMemento parentMemento = base.Document.GetMemento<XmItem>(item2);
                    base.Document.Commit(QdMemento.CreatChangedMemento(parentMemento, base.Document.GetMemento<XmItem>(item2)));
                }
                // listing is reused as a first-entry flag. Only the first listing can get the
                // summary-table path, and only when its Mc is "单位工程费用汇总表" and Xmbh is "B1". Every
                // later listing gets the other path.
                listing = null;
                if (item2.XmChildren.ListingInfos.Count <= 0)
                {
                    continue;
                }
                foreach (ListingInfo info3 in item2.XmChildren.ListingInfos)
                {
                    string str = info3.Mc;
                    if (str == "单位工程费用汇总表" && listing == null && info3.XmItem.ProjectQdData.Xmbh == "B1")
                    {
                        listing = "D:\\project\\RaldaZa.5.2\\RaldaZa.QD2013\\publishInstaller\\ProgressBar_App\\bin\\Debug\\国际招标模板\\09国际招标清单（类似）\\【（ 分标 ）工程量清单】报价-3.单项工程造价汇总表.wps";
                    }
                    else
                    {
                        listing = "D:\\project\\RaldaZa.5.2\\RaldaZa.QD2013\\publishInstaller\\ProgressBar_App\\bin\\Debug\\国际招标模板\\09国际招标清单（类似）\\【（ 分标 ）工程量清单】报价-1.单位工程造价汇总表.wps";
                    }
                    info3.GenListing = listing;
                }
            }
            return true;
        }

        public override bool GetParams()
        {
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

        public string Listing
        {
            get
            {
                return this._listing;
            }
            set
            {
                this._listing = value;
            }
        }
    }
}
