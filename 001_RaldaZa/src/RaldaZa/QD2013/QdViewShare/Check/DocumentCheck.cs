using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QdViewShare.Check
{
    /// <summary>
    /// 检查工程: runs the check items chosen in the check-items form over the project's bills and
    /// rations and lists what they find.
    /// </summary>
    public class DocumentCheck
    {
        /// <summary>
        /// The check items by name, each with the test of one bill or ration.
        /// </summary>
        public static readonly KeyValuePair<string, Func<XmItem, bool>>[] Items =
        {
            new KeyValuePair<string, Func<XmItem, bool>>("清单名称为空", item => !item.IsDe() && string.IsNullOrWhiteSpace(item.MC)),
            // The limit is in bytes of Encoding.Default, so a double-byte character counts as two.
            new KeyValuePair<string, Func<XmItem, bool>>("清单编码超出12位", item => !item.IsDe() && Encoding.Default.GetByteCount(item.BH ?? string.Empty) > 12),
            new KeyValuePair<string, Func<XmItem, bool>>("数量为零", item => !item.IsDe() && item.SL == 0),
            new KeyValuePair<string, Func<XmItem, bool>>("定额工程量为负", item => item.IsDe() && (item is DeItem ? ((DeItem)item).Sl : item.SL) < 0),
        };

        private static List<string> _checkItems = Items.Select(p => p.Key).ToList();

        /// <summary>
        /// The check items the user chose last (all of them until a choice is made).
        /// </summary>
        public static List<string> CheckItems
        {
            get { return _checkItems; }
            set { _checkItems = value ?? new List<string>(); }
        }

        private readonly Document _document;
        private readonly List<string> _errors = new List<string>();

        public DocumentCheck(Document document)
        {
            this._document = document;
        }

        /// <summary>
        /// What the last check found: "code name: check item", one a line.
        /// </summary>
        public List<string> Errors
        {
            get { return this._errors; }
        }

        /// <summary>
        /// Runs the chosen check items over the project; true when none finds a problem, else the
        /// problems are shown.
        /// </summary>
        public bool CheckAll()
        {
            this._errors.Clear();
            foreach (XmItem item in this._document.GetXmItems(true, true))
            {
                foreach (var check in Items.Where(p => CheckItems.Contains(p.Key)))
                {
                    if (check.Value(item))
                    {
                        this._errors.Add(string.Format("{0} {1}: {2}", item.BH, item.MC, check.Key));
                    }
                }
            }
            if (this._errors.Count == 0)
            {
                return true;
            }
            MessageBox.Show(string.Join(Environment.NewLine, this._errors), "检查结果");
            return false;
        }

        /// <summary>
        /// 指定方案检查，用于费用汇总: the project's fee tables must hold the plan.
        /// </summary>
        public bool CheckFy(string plan)
        {
            this._errors.Clear();
            if (!this._document.FyTables.Any(table => table.Name == plan))
            {
                this._errors.Add(string.Format("取费方案 {0} 不存在", plan));
            }
            return this._errors.Count == 0;
        }
    }
}
