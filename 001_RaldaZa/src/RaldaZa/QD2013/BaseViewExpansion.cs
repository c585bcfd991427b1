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
