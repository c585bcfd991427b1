namespace RaldaZa.QD2013.CalculateDetail
{
    /// <summary>
    /// 分部分项视图显示的明细种类
    /// </summary>
    public enum DetailShowKind
    {
        /// <summary>
        /// 工程重要子目 (分部分项 page)
        /// </summary>
        工程重要子目,

        /// <summary>
        /// 技术措施 page
        /// </summary>
        JscsZjb
    }

    /// <summary>
    /// 分部分项视图列出的项目种类
    /// </summary>
    public enum FbFxKind
    {
        /// <summary>
        /// 分部分项的子目: every item of the catalog that is no measure item
        /// </summary>
        子目,

        /// <summary>
        /// 技术措施: the catalog's measure items (XmElementType.ConstructXm, ConstructHj)
        /// </summary>
        措施
    }

    /// <summary>
    /// 分部分项视图(CalculateDetailView)的参数: 所属工作区与显示的种类
    /// </summary>
    public class FbFxParam
    {
        public FbFxParam(DetailShowKind detailShowKind)
        {
            this.DetailShowKind = detailShowKind;
        }

        /// <summary>
        /// 视图所属的工程工作区
        /// </summary>
        public IDocumentWorkspace WorkSpace { get; set; }

        /// <summary>
        /// 显示的明细种类
        /// </summary>
        public DetailShowKind DetailShowKind { get; set; }

        /// <summary>
        /// 列出的项目种类
        /// </summary>
        public FbFxKind FbFxKind { get; set; }
    }
}
