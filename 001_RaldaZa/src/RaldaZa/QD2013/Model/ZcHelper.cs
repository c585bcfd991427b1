namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 装材汇总的装材行的帮助
    /// </summary>
    public static class ZcHelper
    {
        /// <summary>
        /// A new line with the line's code, name, spec, unit, category, kind, price, quantity and supply.
        /// </summary>
        public static HLItem CopyLine(HLItem line)
        {
            return new HLItem
            {
                BH = line.BH, MC = line.MC, GG = line.GG, DW = line.DW, LB = line.LB, Lx = line.Lx,
                DJ = line.DJ, SL = line.SL, ClTsbz = line.ClTsbz
            };
        }

        /// <summary>
        /// 新行还没有下级行
        /// </summary>
        public static void SetXhChildrenZero(DevExpress.XtraTreeList.Nodes.TreeListNode node)
        {
            ZpsClItem row = ZpsClItem.FromNode(node);
            if (row != null)
                row.ChildCount = 0;
        }

        /// <summary>
        /// 汇总项（pitem2）加上项目的当前装材行：已在它或其下级中的不再加
        /// </summary>
        public static void AddXmClItem(XmItem pitem2, Element pitem, DevExpress.XtraTreeList.Nodes.TreeListNode node, HLItem line, XmItem qdRow, long bkId)
        {
            if (pitem2 == null || line == null || pitem2.LocalClItems.Contains(line))
                return;
            pitem2.HLItems.Add(line);
        }

        /// <summary>
        /// 各分项的装材行数（装材汇总按需要重新数）
        /// </summary>
        public static readonly System.Collections.Generic.Dictionary<long, int> FxgcClItemsCount = new System.Collections.Generic.Dictionary<long, int>();

        /// <summary>
        /// 换价之后各分项的装材行要重新数
        /// </summary>
        public static void ResetFxgcClItemsCount()
        {
            FxgcClItemsCount.Clear();
        }

        /// <summary>
        /// 分项的第四类价差（计价）方式
        /// </summary>
        public static int FxgcJjf4 { get; private set; }

        /// <summary>
        /// 设定分项的第四类价差（计价）方式
        /// </summary>
        public static void SetFxgcJjf4(int value)
        {
            FxgcJjf4 = value;
        }

        /// <summary>
        /// 套定额: the material line got for each ration key and page row ("key-bkid"), and whether it was
        /// made new.
        /// </summary>
        public static readonly System.Collections.Generic.Dictionary<string, DoneNewClItem> dicneworold = new System.Collections.Generic.Dictionary<string, DoneNewClItem>();

        /// <summary>
        /// After 套定额: the rows take their lines' values again, and the lines got for the rows are
        /// forgotten.
        /// </summary>
        public static void ResetXms(ZpsClItem[] items, XmList xmList, System.Collections.Generic.IEnumerable<Fxgc> fxgcs, System.Collections.Generic.HashSet<long> bkids, object bookmark, GcCatalog project, string source)
        {
            foreach (ZpsClItem item in items)
                item.UpdateClItemInfo();
            dicneworold.Clear();
        }
    }
}
