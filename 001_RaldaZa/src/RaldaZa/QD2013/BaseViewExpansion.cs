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
    }
}
