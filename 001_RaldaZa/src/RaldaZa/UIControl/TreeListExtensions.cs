/*
 * Reads a node's bound record and tears down a TreeList's custom column editors and band
 * hierarchy. Editor cleanup scans every column and disposes the repository editor when the first
 * ';' field of its tag is exactly one of four prefix spellings; unlike the tag readers in
 * Extensions.cs, no whitespace is trimmed first. Band disposal works recursively downward from the
 * top-level bands.
 */
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using System;

namespace RaldaZa.UIControl
{
    /// <summary>
    ///  移除（释放）扩展的控件
    /// </summary>
    public static class TreeListExtensions
    {
        /// <summary>
        /// 节点绑定的数据记录；节点为 null 或不在树表中时得 null
        /// </summary>
        public static object GetDataRecordSafe(this TreeListNode node)
        {
            // A null node and a node outside any tree both give null without calling into a
            // TreeList.
            return node == null || node.TreeList == null ? null : node.TreeList.GetDataRecordByNode(node);
        }

        /// <summary>
        /// 移除（释放）扩展的控件
        /// <param name="treeList"></param>
        /// </summary>
        public static void DisconnectExtenseColumnEdit(this TreeList treeList)
        {
            TreeListColumn dc;
            for (int i = 0; i < treeList.Columns.Count; i++)
            {
                dc = treeList.Columns[i];
                if (dc.ColumnEdit != null && dc.ColumnEdit.Tag != null)
                {
                    string[] items = dc.ColumnEdit.Tag.ToString().Split(';'); 
                    // Exact match on the first field, so " custom;x" and "customX;y" are left
                    // alone.
                    if (items[0] == "Custom" ||items[0] == "custom" || items[0] == "Fasterp" || items[0] == "fasterp")
                    {
                        dc.ColumnEdit.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// 递归释放
        /// </summary>
        /// <param name="treeList"></param>
        public static void DisposeBands(this TreeList treeList)
        {
            Action<TreeListBandCollection> disposeBandCollection = null;
            // Declared as null first so the lambda can call itself. Each band's columns are
            // disposed, then its child bands, then the band, and finally the collection is
            // cleared.
            disposeBandCollection = bands =>
            {
                foreach (TreeListBand band in bands)
                {
                    foreach (TreeListColumn column in band.Columns)
                        column.Dispose();

                    disposeBandCollection(band.Children);
                    band.Dispose();
                }
                bands.Clear();
            };

            if (treeList.Bands.Count > 0)
                disposeBandCollection(treeList.Bands);
        }
    }
}
