using System.Runtime.Remoting.Messaging;

namespace RaldaZa.QD2013
{
    public abstract class XmViewExpansion : ViewExpansion, IXmViewExpansion
    {
        protected XmViewExpansion()
        {
            // Captures the workspace operation mode at construction. Later mode changes are not
            // reflected here.
            CurrentOperationMode = AppWorkspace.OperationMode;
        }

        // 导航夹页的说明（派生页在 GetName 中设定）：所在分组、显示名、适用的软件形态、功能模块、显示方式、控件大小与注释
        public string 分组 { get; set; }

        public string 显示名 { get; set; }

        public ProductStyleType 软件形态 { get; set; }

        public string 功能模块 { get; set; }

        public FormDisplayState 显示方式 { get; set; }

        public FormSizeType 控件大小 { get; set; }

        public string 注释 { get; set; }
    }

    public abstract class DocumentViewExpansion : ViewExpansion, IDocumentViewExpansion
    {
        protected DocumentViewExpansion()
        {
            // Same rule as above: the mode is fixed when the instance is created.
            CurrentOperationMode = AppWorkspace.OperationMode;
        }

        /// <summary>
        /// 生成视图的工程工作区: set by PageViewControlFactory.GenPages just before GenerateControl
        /// </summary>
        public IDocumentWorkspace Workspace { get; set; }

        /// <summary>
        /// 本扩展最后生成的视图
        /// </summary>
        public System.Windows.Forms.Control View { get; set; }

        /// <summary>
        /// The view a derived expansion made (View); null, so no page, when it made none.
        /// </summary>
        public override System.Windows.Forms.Control GenerateControl()
        {
            return View;
        }
    }
}
