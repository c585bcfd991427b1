/*
 * Checks the project's bill standard against the list that the standards file at
 * Utils.qdStandard2Path allows for the project's file type, and mends it through the NoQdStandard
 * form. Once the form returns Success, Operation finds items of the 选择工程建设项目总投资统计表子目 function
 * whose first listing child has an Index of at most 0xe8. For those whose Index matches this
 * error's, it optionally replaces their listings with one named by Listing, then assigns a fixed
 * GenListing path to each listing child.
 */
namespace RaldaZa.QD2013.QdViewShare.问题分析.Actions
{
    using RaldaZa.QD2013;
    using RaldaZa.QD2013.Model;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class QdStandardError : DocumentError
    {
        private int _index;
        private string _listing;

        public static QdStandardError CheckAndCrate(CheckArg arg)
        {
            // Reported when the standards beside the program are known and the project's
            // standard is none of those its file type may use.
            if (!System.IO.File.Exists(Utils.qdStandard2Path))
            {
                return null;
            }
            // A project without Info passes a null file type to GetNames.
            string fileType = arg.Document.Info == null ? null : arg.Document.Info.FileType;
            List<string> standards = new QdStandard2(Utils.qdStandard2Path).GetNames(fileType);
            // No error is made when the file names no standards for this type or when the
            // project's StandardType is among them. An empty StandardType gets the 没有选择 text, and
            // any other value gets the 不可用 text.
            if (standards.Count == 0 || standards.Contains(arg.Document.StandardType))
            {
                return null;
            }
            return new QdStandardError {
                ItemName = "清单执行标准",
                ErrType = 1,
                ErrorContent = string.IsNullOrEmpty(arg.Document.StandardType) ? "工程没有选择清单执行标准" : "清单执行标准“" + arg.Document.StandardType + "”不可用",
                ShowSetButton = true,
                SetContent = "选择清单执行标准"
            };
        }

        public override bool Operation()
        {
            if (!this.AskOptions())
            {
                return false;
            }
            List<XmItem> source = new List<XmItem>();
            foreach (Dwgc dwgc in base.Document.Dwgcs)
            {
                foreach (XmItem item in dwgc.XmItems)
                {
                    if (item.Func != "选择工程建设项目总投资统计表子目")
                    {
                        continue;
                    }
                    // Items need at least one non-DeItem child, and the first such child in list
                    // order must have an Index of 0xe8 or less. An item whose first listing lies
                    // above that is skipped even if later listings do not.
                    if (item.XmItems.Count(p => !(p is DeItem)) == 0)
                    {
                        continue;
                    }
                    XmItem info = item.XmItems.First(p => !(p is DeItem));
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
                string listing = this.Listing;
                if (!string.IsNullOrWhiteSpace(this.Listing))
                {
                    // With Listing set, all non-DeItem children are replaced by a single listing
                    // named by Listing, whose last three text arguments all take GcInfo.PrName,
                    // and the change is committed as a memento.
                    if (item2.XmItems.Count(p => !(p is DeItem)) != 0)
                    {
                        item2.XmItems.Where(p => !(p is DeItem)).ToList().ForEach(p => item2.XmItems.Remove(p));
                    }
                    XmItem info2 = new XmItem(0, 1, "0", listing, base.Document.GcInfo.PrName, base.Document.GcInfo.PrName, base.Document.GcInfo.PrName, item2.ProjectQdData, false);
                    info2.Parent = item2;
                    item2.XmItems.Add(info2);
                    IMemento parentMemento = base.Document.GetMemento<XmItem>(item2);
                    base.Document.Commit(QdMemento.CreatChangedMemento(parentMemento, base.Document.GetMemento<XmItem>(item2)));
                }
                // listing is reused as a flag. Only the first listing child can receive the
                // 单项工程造价汇总表 path, and only if it is named 单位工程费用汇总表 and the parent's BH is B1;
                // every later child gets the 单位工程造价汇总表 path. Example: under B1 with children
                // [单位工程费用汇总表, X], the first gets the 单项 path and X gets the 单位 path.
                listing = null;
                if (item2.XmItems.Count(p => !(p is DeItem)) <= 0)
                {
                    continue;
                }
                foreach (XmItem info3 in item2.XmItems.Where(p => !(p is DeItem)))
                {
                    string str = info3.MC;
                    if (str == "单位工程费用汇总表" && listing == null && item2.BH == "B1")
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

        /// <summary>
        /// What the standard form records: OK gives Success, cancel gives Cancle.
        /// </summary>
        public static readonly QdStandardError Success = new QdStandardError();
        public static readonly QdStandardError Cancle = new QdStandardError();

        /// <summary>
        /// The project's bill standard, chosen in the NoQdStandard form; false when the user cancels.
        /// </summary>
        private bool AskOptions()
        {
            if (base.Document.Info == null)
            {
                // A project made from no template file holds no file information: the form reads an empty one.
                base.Document.Info = new TempleteInfo();
            }
            using (NoQdStandard form = new NoQdStandard { Document = base.Document, QdStandardError = this })
            {
                form.Init();
                form.ShowDialog();
                // Only the shared Success instance counts as OK. The form starts with this error
                // assigned, so closing it unchanged counts as a cancel.
                return form.QdStandardError == Success;
            }
        }
    }
}
