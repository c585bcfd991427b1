/*
 * Small types for errata items and their display, plus helpers. GetSubTree flattens files into one
 * list, and BuildTreeList2 puts files and their items into a DevExpress TreeList, linking each
 * node to its item. ReportProgressByRatio maps a count of finished steps onto a progress range.
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace RaldaZa.QD2013.WorkSpace.Units
{
    /// <summary>
    /// 勘误项的种类：修改、替换、取消、新增、替代、增加、调整
    /// </summary>
    public enum DekwItmeEumn
    {
        XX,
        XG,
        TD,
        QX,
        XZ,
        ZJ,
        DZ,
    }

    public enum XmItemCellEditType
    {
        Label,
        ComboBox,
    }

    public enum XmItemCellState
    {
        Normal,
        ApplyAddress,
        ChgValPara2_5,
    }

    /// <summary>
    /// 勘误项的一格
    /// </summary>
    public class XmItemCellView
    {
        public string Name { get; set; }
        public object Value { get; set; }
        /// <summary>
        /// Another name for Value; both read and write the same storage.
        /// </summary>
        public object Val { get { return Value; } set { Value = value; } }
        public XmItemCellEditType EditType { get; set; }
        public XmItemCellState State { get; set; }
    }

    /// <summary>
    /// 替换值：名称、值、位置
    /// </summary>
    public class XmItemView
    {
        public string Name { get; set; }
        public object Val { get; set; }
        public string WsMd { get; set; }
    }

    /// <summary>
    /// 替换组成的一步
    /// </summary>
    public class DekwComponentOp
    {
        public string Name { get; set; }
        public bool Tz { get; set; }
        public bool ParaState { get; set; }
        public string WsMd { get; set; }
        public XmItemCellView NcXmCellView { get; set; }
    }

    public class DekwKhOp
    {
        public XmItemView KhVal { get; set; }
        /// <summary>
        /// Created with the object and get-only, so it is never null and only its contents change.
        /// </summary>
        public List<DekwComponentOp> ComponentOps { get; } = new List<DekwComponentOp>();
    }

    /// <summary>
    /// 修改项的记录：记录对象种类（Gf 工费、Ckkh 材料）、记录内容、调整内容
    /// </summary>
    public class DekwHldmInfo
    {
        public string LogObjType { get; set; }
        public string Serialize { get; set; }
        public string UpdateChangeValue { get; set; }
    }

    public class DekwModifyHlOpr : NewDekwItem
    {
        public DekwHldmInfo Hldminfo { get; set; }
    }

    public class DekwModifyGfOpr : NewDekwItem
    {
    }

    public class DekwReplaceOpr : NewDekwItem
    {
        public DekwItmeEumn QxTd { get; set; }
    }

    /// <summary>
    /// 文件名清单（一组同时应用或不应用的勘误文件）
    /// </summary>
    public class FileNameList : NewDekwFile
    {
    }

    /// <summary>
    /// 修改文件的起始记录
    /// </summary>
    public class 修改文件起始记录
    {
        public int 起始文件序号 { get; set; }

        /// <summary>
        /// Json.NET writes the property under its own name: 起始文件序号 = 3 gives {"起始文件序号":3} with
        /// Formatting.None.
        /// </summary>
        public string ToSeria(Newtonsoft.Json.Formatting formatting)
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, formatting);
        }
    }

    public static class NewDekwItemExtensions
    {
        /// <summary>
        /// 文件及其各项，按文件顺序展开
        /// </summary>
        public static List<NewDekwItem> GetSubTree(this IEnumerable<NewDekwFile> files)
        {
            // Only each file's direct Items are added. Files A with a1, a2 and B with none give A,
            // a1, a2, B.
            var list = new List<NewDekwItem>();
            foreach (NewDekwFile file in files)
            {
                list.Add(file);
                list.AddRange(file.Items);
            }
            return list;
        }

        /// <summary>
        /// 项作为树的行（文件下挂其各项）；所给各列显示项的文字
        /// </summary>
        public static void BuildTreeList2(this IEnumerable<NewDekwItem> items, TreeList tree, int[] textColumns)
        {
            // Each given item becomes a root node. The tree is not cleared first, so nodes already
            // in it stay.
            foreach (NewDekwItem item in items)
                AppendNode(tree, item, null, textColumns);
        }

        static void AppendNode(TreeList tree, NewDekwItem item, TreeListNode parent, int[] textColumns)
        {
            // Columns left out of textColumns stay empty. An index at or past the column count is
            // skipped instead of throwing.
            var values = new object[tree.Columns.Count];
            foreach (int c in textColumns.Where(c => c < values.Length))
                values[c] = item is NewDekwFile ? ((NewDekwFile)item).FileMc : item.ToString();
            TreeListNode node = tree.AppendNode(values, parent);
            // Tag and Node link the row and the item both ways; a later call on the same item
            // replaces item.Node.
            node.Tag = item;
            item.Node = node;
            var file = item as NewDekwFile;
            // The call is recursive, so a file among a file's Items gets its own items nested
            // under it too.
            if (file != null)
                foreach (NewDekwItem child in file.Items)
                    AppendNode(tree, child, node, textColumns);
        }
    }
}

namespace RaldaZa.QD2013.WorkSpace.Units
{
    public static class Consts
    {
        /// <summary>
        /// 勘误可增加的数据种类
        /// </summary>
        public const string ALL_DATA_KIND_KH_GF_CK_CKZS_JE = "空行、工费、材料、材料增损、金额";
    }

    public static class StaticQueryContextUtils
    {
        /// <summary>
        /// 最近报告的进度（0-100）
        /// </summary>
        public static int LastProgress { get; private set; }

        /// <summary>
        /// 完成 done / total 时在 from 到 to 之间的进度
        /// </summary>
        public static int ReportProgressByRatio(int from, int to, int done, int total)
        {
            // Multiplying before dividing keeps integer precision. With from 20 and to 60, done 3
            // of 4 gives 20 + 40*3/4 = 50, and done 1 of 3 gives 20 + 40/3 = 33 after truncation.
            // A done past total is held at total, giving 60, and a total of 0 or less gives to at
            // once.
            LastProgress = total <= 0 ? to : from + (to - from) * System.Math.Min(done, total) / total;
            return LastProgress;
        }
    }
}
