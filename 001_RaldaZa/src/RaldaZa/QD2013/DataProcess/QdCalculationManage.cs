using System.Data;

namespace RaldaZa.QD2013.DataProcess
{
    /// <summary>
    /// 清单导航的数据检查
    /// </summary>
    public static class QdCalculationManage
    {
        /// <summary>
        /// 清单导航的类别表可用：有类别行；workspace 与 qdBh 不影响结果
        /// </summary>
        public static bool InsureCheckXkmData(DataTable classData, IDocumentWorkspace workspace, string qdBh)
        {
            return classData != null && classData.Rows.Count > 0;
        }
    }
}
