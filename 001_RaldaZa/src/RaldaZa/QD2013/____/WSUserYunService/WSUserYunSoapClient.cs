#pragma warning disable 1591

namespace RaldaZa.QD2013.取费设置.WSUserYunService {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class WSUserYunSoapClient : System.ServiceModel.ClientBase<RaldaZa.QD2013.取费设置.WSUserYunService.WSUserYunSoap>, RaldaZa.QD2013.取费设置.WSUserYunService.WSUserYunSoap {
    }
}
#pragma warning restore 1591
