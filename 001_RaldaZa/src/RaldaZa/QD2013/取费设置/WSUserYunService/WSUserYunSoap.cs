namespace RaldaZa.QD2013.取费设置.WSUserYunService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="WSUserYunService.WSUserYunSoap")]
    public interface WSUserYunSoap {
        
        // CODEGEN: Parameter 'FileClassGetIDResult' requires additional schema information that cannot be captured using the parameter mode. The specific attribute is 'System.Xml.Serialization.XmlElementAttribute'.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/FileClassGetID", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        RaldaZa.QD2013.取费设置.WSUserYunService.FileClassGetIDResponse FileClassGetID(RaldaZa.QD2013.取费设置.WSUserYunService.FileClassGetIDRequest request);
        
        // CODEGEN: Parameter 'FileUploadResult' requires additional schema information that cannot be captured using the parameter mode. The specific attribute is 'System.Xml.Serialization.XmlElementAttribute'.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/FileUpload", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        RaldaZa.QD2013.取费设置.WSUserYunService.FileUploadResponse FileUpload(RaldaZa.QD2013.取费设置.WSUserYunService.FileUploadRequest request);
        
        // CODEGEN: Parameter 'FileDownLoadResult' requires additional schema information that cannot be captured using the parameter mode. The specific attribute is 'System.Xml.Serialization.XmlElementAttribute'.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/FileDownLoad", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        RaldaZa.QD2013.取费设置.WSUserYunService.FileDownLoadResponse FileDownLoad(RaldaZa.QD2013.取费设置.WSUserYunService.FileDownLoadRequest request);
        
        // CODEGEN: Parameter 'FileGetListResult' requires additional schema information that cannot be captured using the parameter mode. The specific attribute is 'System.Xml.Serialization.XmlElementAttribute'.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/FileGetList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        RaldaZa.QD2013.取费设置.WSUserYunService.FileGetListResponse FileGetList(RaldaZa.QD2013.取费设置.WSUserYunService.FileGetListRequest request);
        
        // CODEGEN: Parameter 'FileDeleteResult' requires additional schema information that cannot be captured using the parameter mode. The specific attribute is 'System.Xml.Serialization.XmlElementAttribute'.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/FileDelete", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        RaldaZa.QD2013.取费设置.WSUserYunService.FileDeleteResponse FileDelete(RaldaZa.QD2013.取费设置.WSUserYunService.FileDeleteRequest request);
        
        // CODEGEN: Parameter 'FeedBackResult' requires additional schema information that cannot be captured using the parameter mode. The specific attribute is 'System.Xml.Serialization.XmlElementAttribute'.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/FeedBack", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        RaldaZa.QD2013.取费设置.WSUserYunService.FeedBackResponse FeedBack(RaldaZa.QD2013.取费设置.WSUserYunService.FeedBackRequest request);
    }
}
