/*
 * Holds the three string keys that locate one cell: project Id, row code and column code.
 */
namespace RaldaZa.QD2013.QdViewShare.智慧审核
{
    /// <summary>
    /// 审定值提示所指的单元格：工程Id、行编码、列编码
    /// </summary>
    public class ToolTipTitleControllerArg
    {
        public string FGcId { get; set; }
        public string RowCode { get; set; }
        public string ColCode { get; set; }
    }
}
