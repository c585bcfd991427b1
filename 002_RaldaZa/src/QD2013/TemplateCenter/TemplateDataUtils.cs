/*
 * Abstract template data utilities whose static fields hold the specialty list, the directory
 * template list and combo box data, all shared by every user of the type in the app domain. A
 * private static instance starts as null. A nested comparer for TemplateInfoItem carries its own
 * static sync-root object.
 */
using RaldaZa.QD2013.Data.Core.Common;
using RaldaZa.QD2013.QDCommon;
using System.Collections.Generic;
using System.Windows.Forms;

namespace RaldaZa.QD2013.TemplateCenter
{
    /// <summary>
    /// 模板数据异同
    /// </summary>
    public abstract partial class TemplateDataUtils
    {
        #region 单例实例化部分
        private static TemplateDataUtils _instance = null;
        /// <summary>
        /// 专业数据集合
        /// </summary>
        private static List<TemplateInfoItem> _specialtyList;
        /// <summary>
        /// 分类模板集合
        /// </summary>
        private static List<TemplateInfoItem> _dirTemplateList;
        /// <summary>
        /// Combox数据集合
        /// </summary>
        private static List<ComboxData> _dirComboxDataList;
        #endregion

        /// <summary>
        /// 模板信息比较器
        /// </summary>
        private partial class TemplateInfoItemComparer : Comparer<TemplateInfoItem>
        {
            internal static object _syncRoot;
        }
    }
}
