/*
 * Adds a bracketed card named KhName to a ration's card list and returns a new DekwAddKhOpr. The
 * returned operation records the ration's identifiers and the card list as it was before and
 * after. The properties describe the step itself; Execute reads KhName, Exps and SkipExecute, and
 * changes only the ration's card list and DeHasKhMess.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.定额勘误.Oprs;
using static RaldaZa.QD2013.Model.XmItem;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.QDBusiness.定额勘误.Oprs
{
    public class DekwAddKhOpr : DekwOpr
    {
        private string khName;

        /// <summary>
        /// 勘名称
        /// </summary>
        public string KhName
        {
            get => khName;
            set => khName = value;
        }

        private Dictionary<string, string> exps;

        /// <summary>
        /// 勘内容
        /// </summary>
        public Dictionary<string, string> Exps
        {
            get => exps;
            set => exps = value;
        }

        /// <summary>
        /// 条件式内容或 条件式文本中第一个引用勘,用于执行和逆向时判断
        /// </summary>
        public string Exp
        {
            get => exp;
            set => exp = value;
        }

        private string exp;

        /// <summary>
        /// 计算式日志标识，用于在逆向操作时记录之前的取值
        /// </summary>
        public long HsLogIdent
        {
            get => hsLogIdent;
            set => hsLogIdent = value;
        }

        private long hsLogIdent;

        /// <summary>
        /// 逆向操作勘是否需要生成新记录的参数输入窗口
        /// </summary>
        public bool NeedsInputParameter
        {
            get => needsInputParameter;
            set => needsInputParameter = value;
        }
        private bool needsInputParameter;

        /// <summary>
        /// 是否替代步骤添加勘
        /// </summary>
        public bool IsReplaceStepAdd
        {
            get => isReplaceStepAdd;
            set => isReplaceStepAdd = value;
        }
        private bool isReplaceStepAdd;

        /// <summary>
        /// 是否逆序还原 添加定额时，某一定额多次隐藏/显示后是否还原，用此属性标识
        /// </summary>
        public bool IsReverseRestore
        {
            get => isReverseRestore;
            set => isReverseRestore = value;
        }
        private bool isReverseRestore;

        /// <summary>
        /// When true, Execute returns this same instance and leaves the ration untouched.
        /// </summary>
        public bool SkipExecute
        {
            get => skipExecute;
            set => skipExecute = value;
        }
        private bool skipExecute;

        public DekwAddKhOpr()
        {
            xbm = EnumDekwOpr.AddKH;
        }

        public override DekwOpr Execute(XmItem de)
        {
            if (SkipExecute)
            {
                return this;
            }

            // The result is typed DekwOpr, so Exps, NewFk, OldFk and the Former fields set below
            // are members of the base class, not this class's dictionary Exps.
            DekwOpr retOpr = new DekwAddKhOpr()
            {
                Debz = de.DeBz,
                BhFw = de.DeCode,
                SpecId = de.SpecId,
                OrigSpecId = de.OrigSpecId,
                ParentSpecId = de.ParentSpecId,
            };

            // Names starting with 计 that have expressions record the name, card order 1, and the
            // first expression enumerated from Exps as both old and new value. KhName and Exps
            // must be non-null, because StartsWith and Count are called on them.
            if (KhName.StartsWith("计") && Exps.Count > 0)
            {
                retOpr.FormerKhName = KhName;
                retOpr.FormerKhSx = 1;
                retOpr.FormerOldKhName = retOpr.FormerKhName;
                retOpr.FormerNewKhName = retOpr.FormerKhName;
                retOpr.FormerOldExp = Exps.FirstOrDefault().Value;
                retOpr.FormerNewExp = retOpr.FormerOldExp;
            }

            // Snapshot taken before the change, listing the name, expression and order of each
            // card; it becomes OldFk.
            var oldFk = de.DeFkList.Synthesize(new string[] { "卡名称", "表达式", "卡顺序" });
            //暂时添加顺序为勘
            FkItem fkItem = new FkItem()
            {
                FyBH = de.DeCode,
                FyFk = "[" + KhName + "]",
                FyFkb = de.DeFkList.Count + 1,
                FyBz = de.DeBz,
            };
            // The new card takes the next order number (for example, 3 when the ration already had
            // two cards) and points back to the list it joins.
            fkItem.ParentNode = de.DeFkList;
            de.DeFkList.Add(fkItem);
            // The ration is marked only when there are expressions; an empty Exps clears the mark
            // even though the card is still added.
            de.DeHasKhMess = Exps.Count > 0 ? "[" + KhName + "]" : "";
            // Both branches take the after-addition snapshot; they differ only in Exps, which is
            // empty for 计 names and otherwise holds each expression wrapped in brackets.
            if (KhName.StartsWith("计") && Exps.Count > 0)
            {
                retOpr.Exps = "";
                retOpr.NewFk = de.DeFkList.Synthesize(new string[] { "卡名称", "表达式", "卡顺序" });
                retOpr.OldFk = oldFk;
            }
            else
            {
                retOpr.Exps = Exps.Synthesize(pre: "[", after: "]");
                retOpr.NewFk = de.DeFkList.Synthesize(new string[] { "卡名称", "表达式", "卡顺序" });
                retOpr.OldFk = oldFk;
            }

            return retOpr;

        }
    }
}
