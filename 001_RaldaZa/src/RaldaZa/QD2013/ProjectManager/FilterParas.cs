/*
 * Holds four strings of filter settings for a data-bound control, set one at a time through the
 * properties or all at once through the four-argument constructor; nothing here checks or combines
 * them.
 */
using System.Windows.Forms;

namespace RaldaZa.QD2013.ProjectManager
{
	/// <summary>
	/// FilterParas 数据绑定控件过滤参数类
	/// </summary>
	public class FilterParas
	{
		#region 变量定义
		private string filter;
		private string filterField;
		private string bzlb;
		private string bzzt;
		#endregion

        /// <summary>
        /// Filter
        /// </summary>
        public string Filter
        {
            get { return filter; }
            set { filter = value; }
        }

        /// <summary>
        /// FilterField
        /// </summary>
        public string FilterField
        {
            get { return filterField; }
            set { filterField = value; }
        }
        /// <summary>
        /// Like the other properties, Bzlb stores and returns its value unchanged, with no
        /// validation on set.
        /// </summary>
        public string Bzlb
        {
            get { return bzlb; }
            set { bzlb = value; }
        }
        public string Bzzt
        {
            get { return bzzt; }
            set { bzzt = value; }
        }

		#region 构造函数
        /// <summary>
        /// FilterParas 构造函数
        /// </summary>
		public FilterParas()
		{
		}
        /// <summary>
        /// FilterParas 构造函数
        /// </summary>
        public FilterParas(string filter, string filterField, string bzlb, string bzzt)
		{
            // Arguments are stored as given, null included; the parameterless constructor leaves
            // all four fields null.
            this.filter = filter;
            this.filterField = filterField;
            this.bzlb = bzlb;
            this.bzzt = bzzt;
		}
		#endregion
	}
}
