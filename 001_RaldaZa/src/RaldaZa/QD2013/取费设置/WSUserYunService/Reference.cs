namespace RaldaZa.QD2013.取费设置.WSUserYunService {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class YunSoapHeader : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string phoneNumberField;
        
        private string keyField;
        
        private System.Xml.XmlAttribute[] anyAttrField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string PhoneNumber {
            get {
                return this.phoneNumberField;
            }
            set {
                this.phoneNumberField = value;
                this.RaisePropertyChanged("PhoneNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
                this.RaisePropertyChanged("Key");
            }
        }
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr {
            get {
                return this.anyAttrField;
            }
            set {
                this.anyAttrField = value;
                this.RaisePropertyChanged("AnyAttr");
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="FileClassGetID", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class FileClassGetIDRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public RaldaZa.QD2013.取费设置.WSUserYunService.YunSoapHeader YunSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string FileClassName;
        
        public FileClassGetIDRequest() {
        }
        
        public FileClassGetIDRequest(RaldaZa.QD2013.取费设置.WSUserYunService.YunSoapHeader YunSoapHeader, string FileClassName) {
            this.YunSoapHeader = YunSoapHeader;
            this.FileClassName = FileClassName;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="FileClassGetIDResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class FileClassGetIDResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.Guid> FileClassGetIDResult;
        
        public FileClassGetIDResponse() {
        }
        
        public FileClassGetIDResponse(System.Nullable<System.Guid> FileClassGetIDResult) {
            this.FileClassGetIDResult = FileClassGetIDResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="FileUpload", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class FileUploadRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public RaldaZa.QD2013.取费设置.WSUserYunService.YunSoapHeader YunSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string FileName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public System.Guid FileClassID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string FileContent;
        
        public FileUploadRequest() {
        }
        
        public FileUploadRequest(RaldaZa.QD2013.取费设置.WSUserYunService.YunSoapHeader YunSoapHeader, string FileName, System.Guid FileClassID, string FileContent) {
            this.YunSoapHeader = YunSoapHeader;
            this.FileName = FileName;
            this.FileClassID = FileClassID;
            this.FileContent = FileContent;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="FileUploadResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class FileUploadResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int FileUploadResult;
        
        public FileUploadResponse() {
        }
        
        public FileUploadResponse(int FileUploadResult) {
            this.FileUploadResult = FileUploadResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="FileDownLoad", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class FileDownLoadRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public RaldaZa.QD2013.取费设置.WSUserYunService.YunSoapHeader YunSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int FileID;
        
        public FileDownLoadRequest() {
        }
        
        public FileDownLoadRequest(RaldaZa.QD2013.取费设置.WSUserYunService.YunSoapHeader YunSoapHeader, int FileID) {
            this.YunSoapHeader = YunSoapHeader;
            this.FileID = FileID;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="FileDownLoadResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class FileDownLoadResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string FileDownLoadResult;
        
        public FileDownLoadResponse() {
        }
        
        public FileDownLoadResponse(string FileDownLoadResult) {
            this.FileDownLoadResult = FileDownLoadResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="FileGetList", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class FileGetListRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public RaldaZa.QD2013.取费设置.WSUserYunService.YunSoapHeader YunSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public System.Guid FileClassID;
        
        public FileGetListRequest() {
        }
        
        public FileGetListRequest(RaldaZa.QD2013.取费设置.WSUserYunService.YunSoapHeader YunSoapHeader, System.Guid FileClassID) {
            this.YunSoapHeader = YunSoapHeader;
            this.FileClassID = FileClassID;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="FileGetListResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class FileGetListResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string FileGetListResult;
        
        public FileGetListResponse() {
        }
        
        public FileGetListResponse(string FileGetListResult) {
            this.FileGetListResult = FileGetListResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="FileDelete", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class FileDeleteRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public RaldaZa.QD2013.取费设置.WSUserYunService.YunSoapHeader YunSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int FileID;
        
        public FileDeleteRequest() {
        }
        
        public FileDeleteRequest(RaldaZa.QD2013.取费设置.WSUserYunService.YunSoapHeader YunSoapHeader, int FileID) {
            this.YunSoapHeader = YunSoapHeader;
            this.FileID = FileID;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="FileDeleteResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class FileDeleteResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int FileDeleteResult;
        
        public FileDeleteResponse() {
        }
        
        public FileDeleteResponse(int FileDeleteResult) {
            this.FileDeleteResult = FileDeleteResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="FeedBack", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class FeedBackRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public RaldaZa.QD2013.取费设置.WSUserYunService.YunSoapHeader YunSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string Content;
        
        public FeedBackRequest() {
        }
        
        public FeedBackRequest(RaldaZa.QD2013.取费设置.WSUserYunService.YunSoapHeader YunSoapHeader, string Content) {
            this.YunSoapHeader = YunSoapHeader;
            this.Content = Content;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="FeedBackResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class FeedBackResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int FeedBackResult;
        
        public FeedBackResponse() {
        }
        
        public FeedBackResponse(int FeedBackResult) {
            this.FeedBackResult = FeedBackResult;
        }
    }
}
