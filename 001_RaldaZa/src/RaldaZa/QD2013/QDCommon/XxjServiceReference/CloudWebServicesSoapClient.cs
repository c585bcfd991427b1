using System.ServiceModel;
using System.CodeDom.Compiler;

namespace RaldaZa.QD2013.QDCommon.XxjServiceReference
{
    /// <summary>
    /// Web Soap客户端
    /// </summary>
    [GeneratedCode("System.ServiceModel", "4.0.0.0"), System.Diagnostics.DebuggerStepThrough]
    public partial class CloudWebServicesSoapClient : System.ServiceModel.ClientBase<CloudWebServicesSoap>, CloudWebServicesSoap
    {
    }
}
