namespace RaldaZa.QD2013.WorkSpace.YJBAService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="YJBA", ConfigurationName="YJBAService.YJBAServerSoap")]
    public interface YJBAServerSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="YJBA/Login", ReplyAction="*")]
        RaldaZa.QD2013.WorkSpace.YJBAService.LoginResponse Login(RaldaZa.QD2013.WorkSpace.YJBAService.LoginRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="YJBA/UploadYJBA", ReplyAction="*")]
        RaldaZa.QD2013.WorkSpace.YJBAService.UploadYJBAResponse UploadYJBA(RaldaZa.QD2013.WorkSpace.YJBAService.UploadYJBARequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="YJBA/ReplaceProject", ReplyAction="*")]
        RaldaZa.QD2013.WorkSpace.YJBAService.ReplaceProjectResponse ReplaceProject(RaldaZa.QD2013.WorkSpace.YJBAService.ReplaceProjectRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="YJBA/AddProject", ReplyAction="*")]
        RaldaZa.QD2013.WorkSpace.YJBAService.AddProjectResponse AddProject(RaldaZa.QD2013.WorkSpace.YJBAService.AddProjectRequest request);
    }
    
}
