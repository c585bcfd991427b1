/*
 * Finds the active catalog by going from Global.AppWorkspace to the active document workspace and
 * then to its ActiveCatalog. Every step tolerates null. Both reset methods therefore do nothing
 * when no catalog is active. ClComposite is one eagerly created instance that exposes a single
 * list, which callers change in place.
 */
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.消耗量.Actions
{
    /// <summary>
    /// 工作区活动类别上的操作
    /// </summary>
    public class CatalogBiz
    {
        /// <summary>
        /// 活动文档工作区的活动类别, 没有时为空
        /// </summary>
        public static GcCatalog ActiveCatalog
        {
            get
            {
                // If either the application workspace or its active document workspace is missing,
                // the result is null.
                IDocumentWorkspace workspace = Global.AppWorkspace == null ? null : Global.AppWorkspace.GetActiveDocumentWorkspace();
                return workspace == null ? null : workspace.ActiveCatalog;
            }
        }

        /// <summary>
        /// 活动类别的计算状态复位
        /// </summary>
        public static void ResetActiveCatalog()
        {
            // Resets the flag directly. ForceApplyMemento instead goes through
            // GenSetCalcFalseMemento.
            GcCatalog catalog = ActiveCatalog;
            if (catalog != null)
                catalog.SetCalcedFalse();
        }

        /// <summary>
        /// 改价之前: 活动类别中已计算的项目以备忘的方式复位计算状态
        /// </summary>
        public void ForceApplyMemento()
        {
            GcCatalog catalog = ActiveCatalog;
            if (catalog != null)
                catalog.GenSetCalcFalseMemento();
        }
    }

    /// <summary>
    /// 工料机组成(按编号取名称)的库
    /// </summary>
    public class ClComposite
    {
        private static readonly ClComposite instance = new ClComposite();

        private readonly System.Collections.Generic.List<HLItem> hlBhsEnd = new System.Collections.Generic.List<HLItem>();

        public static ClComposite Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// 已登记的工料机(编号、名称)
        /// </summary>
        public System.Collections.Generic.List<HLItem> HLBhsEnd
        {
            // Always returns the same list object, so additions made through it are seen by every
            // user of Instance.
            get { return this.hlBhsEnd; }
        }
    }
}
