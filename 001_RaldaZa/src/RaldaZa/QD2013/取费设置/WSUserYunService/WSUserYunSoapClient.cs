#pragma warning disable 1591

namespace RaldaZa.QD2013.取费设置.WSUserYunService {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class WSUserYunSoapClient : System.ServiceModel.ClientBase<RaldaZa.QD2013.取费设置.WSUserYunService.WSUserYunSoap>, RaldaZa.QD2013.取费设置.WSUserYunService.WSUserYunSoap {
        
        // The endpoint (address, binding) is read from the configuration entry of this name; the
        // program's configuration names none, so no call leaves this machine.
        public WSUserYunSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        RaldaZa.QD2013.取费设置.WSUserYunService.FileClassGetIDResponse RaldaZa.QD2013.取费设置.WSUserYunService.WSUserYunSoap.FileClassGetID(RaldaZa.QD2013.取费设置.WSUserYunService.FileClassGetIDRequest request) {
            return base.Channel.FileClassGetID(request);
        }
        
        RaldaZa.QD2013.取费设置.WSUserYunService.FileUploadResponse RaldaZa.QD2013.取费设置.WSUserYunService.WSUserYunSoap.FileUpload(RaldaZa.QD2013.取费设置.WSUserYunService.FileUploadRequest request) {
            return base.Channel.FileUpload(request);
        }
        
        RaldaZa.QD2013.取费设置.WSUserYunService.FileDownLoadResponse RaldaZa.QD2013.取费设置.WSUserYunService.WSUserYunSoap.FileDownLoad(RaldaZa.QD2013.取费设置.WSUserYunService.FileDownLoadRequest request) {
            return base.Channel.FileDownLoad(request);
        }
        
        RaldaZa.QD2013.取费设置.WSUserYunService.FileGetListResponse RaldaZa.QD2013.取费设置.WSUserYunService.WSUserYunSoap.FileGetList(RaldaZa.QD2013.取费设置.WSUserYunService.FileGetListRequest request) {
            return base.Channel.FileGetList(request);
        }
        
        RaldaZa.QD2013.取费设置.WSUserYunService.FileDeleteResponse RaldaZa.QD2013.取费设置.WSUserYunService.WSUserYunSoap.FileDelete(RaldaZa.QD2013.取费设置.WSUserYunService.FileDeleteRequest request) {
            return base.Channel.FileDelete(request);
        }
        
        RaldaZa.QD2013.取费设置.WSUserYunService.FeedBackResponse RaldaZa.QD2013.取费设置.WSUserYunService.WSUserYunSoap.FeedBack(RaldaZa.QD2013.取费设置.WSUserYunService.FeedBackRequest request) {
            return base.Channel.FeedBack(request);
        }
    }
}
#pragma warning restore 1591
