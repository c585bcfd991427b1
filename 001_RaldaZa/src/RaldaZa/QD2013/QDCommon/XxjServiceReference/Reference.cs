namespace RaldaZa.QD2013.QDCommon.XxjServiceReference {
    using System;
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using RaldaZa.QD2013.QDCommon;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDownSoftModel", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetDownSoftModelRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> ClassID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string KeyWord;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int page;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public int PageSize;
        
        public GetDownSoftModelRequest() {
        }
        
        public GetDownSoftModelRequest(System.Nullable<int> ClassID, string KeyWord, int page, int PageSize) {
            this.ClassID = ClassID;
            this.KeyWord = KeyWord;
            this.page = page;
            this.PageSize = PageSize;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDownSoftModelResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetDownSoftModelResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string GetDownSoftModelResult;
        
        public GetDownSoftModelResponse() {
        }
        
        public GetDownSoftModelResponse(string GetDownSoftModelResult) {
            this.GetDownSoftModelResult = GetDownSoftModelResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ListCount", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class ListCountRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> ClassID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string KeyWord;
        
        public ListCountRequest() {
        }
        
        public ListCountRequest(System.Nullable<int> ClassID, string KeyWord) {
            this.ClassID = ClassID;
            this.KeyWord = KeyWord;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ListCountResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class ListCountResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string ListCountResult;
        
        public ListCountResponse() {
        }
        
        public ListCountResponse(string ListCountResult) {
            this.ListCountResult = ListCountResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="XXJListCount", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class XXJListCountRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> ClassID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string BeginTime;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string EndTime;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string AreaIDs;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public string qKeyWord;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
        public bool IsIncludeBin;
        
        public XXJListCountRequest() {
        }
        
        public XXJListCountRequest(System.Nullable<int> ClassID, string BeginTime, string EndTime, string AreaIDs, string qKeyWord, bool IsIncludeBin) {
            this.ClassID = ClassID;
            this.BeginTime = BeginTime;
            this.EndTime = EndTime;
            this.AreaIDs = AreaIDs;
            this.qKeyWord = qKeyWord;
            this.IsIncludeBin = IsIncludeBin;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="XXJListCountResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class XXJListCountResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string XXJListCountResult;
        
        public XXJListCountResponse() {
        }
        
        public XXJListCountResponse(string XXJListCountResult) {
            this.XXJListCountResult = XXJListCountResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetXXJModel", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetXXJModelRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> ClassID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string BeginTime;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string EndTime;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string AreaIDs;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public int page;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
        public int PageSize;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=6)]
        public string qKeyWord;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=7)]
        public bool IsIncludeBin;
        
        public GetXXJModelRequest() {
        }
        
        public GetXXJModelRequest(System.Nullable<int> ClassID, string BeginTime, string EndTime, string AreaIDs, int page, int PageSize, string qKeyWord, bool IsIncludeBin) {
            this.ClassID = ClassID;
            this.BeginTime = BeginTime;
            this.EndTime = EndTime;
            this.AreaIDs = AreaIDs;
            this.page = page;
            this.PageSize = PageSize;
            this.qKeyWord = qKeyWord;
            this.IsIncludeBin = IsIncludeBin;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetXXJModelResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetXXJModelResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string GetXXJModelResult;
        
        public GetXXJModelResponse() {
        }
        
        public GetXXJModelResponse(string GetXXJModelResult) {
            this.GetXXJModelResult = GetXXJModelResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class CloudWebServicesSoapClient : System.ServiceModel.ClientBase<CloudWebServicesSoap>, CloudWebServicesSoap {
        
        public CloudWebServicesSoapClient() {
        }
        
        public CloudWebServicesSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public CloudWebServicesSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CloudWebServicesSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CloudWebServicesSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public string Create(DownSoft t) {
            return base.Channel.Create(t);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetDownSoftModelResponse CloudWebServicesSoap.GetDownSoftModel(GetDownSoftModelRequest request) {
            return base.Channel.GetDownSoftModel(request);
        }
        
        public string GetDownSoftModel(System.Nullable<int> ClassID, string KeyWord, int page, int PageSize) {
            GetDownSoftModelRequest inValue = new GetDownSoftModelRequest();
            inValue.ClassID = ClassID;
            inValue.KeyWord = KeyWord;
            inValue.page = page;
            inValue.PageSize = PageSize;
            GetDownSoftModelResponse retVal = ((CloudWebServicesSoap)(this)).GetDownSoftModel(inValue);
            return retVal.GetDownSoftModelResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ListCountResponse CloudWebServicesSoap.ListCount(ListCountRequest request) {
            return base.Channel.ListCount(request);
        }
        
        public string ListCount(System.Nullable<int> ClassID, string KeyWord) {
            ListCountRequest inValue = new ListCountRequest();
            inValue.ClassID = ClassID;
            inValue.KeyWord = KeyWord;
            ListCountResponse retVal = ((CloudWebServicesSoap)(this)).ListCount(inValue);
            return retVal.ListCountResult;
        }
        
        public string GetClassNavigation() {
            return base.Channel.GetClassNavigation();
        }
        
        public string GetXXJNavigation() {
            return base.Channel.GetXXJNavigation();
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        XXJListCountResponse CloudWebServicesSoap.XXJListCount(XXJListCountRequest request) {
            return base.Channel.XXJListCount(request);
        }
        
        public string XXJListCount(System.Nullable<int> ClassID, string BeginTime, string EndTime, string AreaIDs, string qKeyWord, bool IsIncludeBin) {
            XXJListCountRequest inValue = new XXJListCountRequest();
            inValue.ClassID = ClassID;
            inValue.BeginTime = BeginTime;
            inValue.EndTime = EndTime;
            inValue.AreaIDs = AreaIDs;
            inValue.qKeyWord = qKeyWord;
            inValue.IsIncludeBin = IsIncludeBin;
            XXJListCountResponse retVal = ((CloudWebServicesSoap)(this)).XXJListCount(inValue);
            return retVal.XXJListCountResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetXXJModelResponse CloudWebServicesSoap.GetXXJModel(GetXXJModelRequest request) {
            return base.Channel.GetXXJModel(request);
        }
        
        public string GetXXJModel(System.Nullable<int> ClassID, string BeginTime, string EndTime, string AreaIDs, int page, int PageSize, string qKeyWord, bool IsIncludeBin) {
            GetXXJModelRequest inValue = new GetXXJModelRequest();
            inValue.ClassID = ClassID;
            inValue.BeginTime = BeginTime;
            inValue.EndTime = EndTime;
            inValue.AreaIDs = AreaIDs;
            inValue.page = page;
            inValue.PageSize = PageSize;
            inValue.qKeyWord = qKeyWord;
            inValue.IsIncludeBin = IsIncludeBin;
            GetXXJModelResponse retVal = ((CloudWebServicesSoap)(this)).GetXXJModel(inValue);
            return retVal.GetXXJModelResult;
        }
        
        public string GetArea() {
            return base.Channel.GetArea();
        }
        
        public string GetProvince() {
            return base.Channel.GetProvince();
        }
        
        public string GetCity(string Province) {
            return base.Channel.GetCity(Province);
        }
        
        public string GetAreaName(string City, string Province) {
            return base.Channel.GetAreaName(City, Province);
        }
        
        public string GetAreaIDs(string Province, string City, string AreaName) {
            return base.Channel.GetAreaIDs(Province, City, AreaName);
        }
    }
}
