/*
 * Keeps a name-keyed dictionary of ColumnExtAttr entries for a bound tree list and exposes it for
 * reading. VarCount reports how many entries there are, and the string indexer looks up one entry
 * by name. The dictionary starts empty, so VarCount is 0 until entries are added or the private
 * Columns setter replaces it.
 */
namespace RaldaZa.UIControl
{
	using System.Windows.Forms;
	using System.Collections.Generic;
	using DevExpress.XtraTreeList;
	using DevExpress.XtraTreeList.Columns;
	using DevExpress.XtraTreeList.Nodes;
	using DevExpress.XtraTreeList.ViewInfo;
	using DevExpress.Utils;
	using System.Diagnostics;
	using System.Xml.Serialization;
	using System.Runtime.CompilerServices;	
	
    /// <summary>
	/// TreeListHelper。
	/// </summary>
	public class TreeListExHelper
	{
		/// <summary>
		/// 绑定的树表
		/// </summary>
		private TreeList treeList;

		/// <summary>
		/// 列串行
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private Dictionary<string, ColumnExtAttr> columns = new Dictionary<string, ColumnExtAttr>();		
		
        /// <summary>
        /// 变量串行
        /// </summary>
        public int VarCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Counts through the Columns property, so it follows whichever dictionary the
                // setter last assigned.
                return Columns.Count;
            }
        }

        /// <summary>
        /// 列串行
        /// </summary>
        private Dictionary<string, ColumnExtAttr> Columns
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return columns;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Replaces the whole dictionary rather than merging into it.
                columns = value;
            }
        }

        /// <summary>
		/// 变量序列元素
		/// </summary>
		/// <param name="name">序列索引</param>
		/// <returns>序列元素</returns>
		public ColumnExtAttr this[string name]
        {
	        [MethodImpl(MethodImplOptions.NoInlining)]
	        get
            {
                // The dictionary indexer throws KeyNotFoundException for an unknown name and
                // ArgumentNullException for a null name; it does not return null.
                return Columns[name];
            }

        }
		#region 静态实例
		internal static TreeListExHelper defaultHelper;
		#endregion
    }
}
