/*
 * Defines the client side of a SOAP service with four operations: signing in with a company name,
 * user name and password, uploading a file, and adding or replacing a project file for a company
 * and user. Each operation has an unwrapped request message and an unwrapped response message.
 * Each message holds one body object, whose fields are serialized in a fixed order into the YJBA
 * XML namespace. YJBAServerSoapClient exposes every operation twice. An interface member passes
 * the whole message object to the WCF channel. A public method takes plain arguments, builds the
 * request message, calls that interface member and returns the single result string from the
 * reply.
 */
namespace RaldaZa.QD2013.WorkSpace.YJBAService {
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [global::System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class LoginRequest {
        
        /// <summary>
        /// Because the message is unwrapped, this member's element, named Login in the YJBA
        /// namespace, is the direct child of the SOAP body, so renaming it changes the element the
        /// service receives.
        /// </summary>
        [global::System.ServiceModel.MessageBodyMemberAttribute(Name="Login", Namespace="YJBA", Order=0)]
        public RaldaZa.QD2013.WorkSpace.YJBAService.LoginRequestBody Body;
        
        /// <summary>
        /// Leaves Body null, so Body must be assigned before the message is sent, as the client's
        /// Login method does.
        /// </summary>
        public LoginRequest() {
        }
        
        /// <summary>
        /// Stores the given body by reference, so later changes to that body object show up in this
        /// message.
        /// </summary>
        public LoginRequest(RaldaZa.QD2013.WorkSpace.YJBAService.LoginRequestBody Body) {
            this.Body = Body;
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [global::System.Runtime.Serialization.DataContractAttribute(Namespace="YJBA")]
    public class LoginRequestBody {
        
        /// <summary>
        /// EmitDefaultValue=false leaves a null CompanyName out of the XML entirely instead of
        /// writing an empty or nil element, and Order=0 puts it before UserName (1) and Password
        /// (2).
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string CompanyName;
        
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string UserName;
        
        /// <summary>
        /// Password is written as plain element text inside the body, so any protection it gets
        /// comes from the binding chosen when the client is constructed.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string Password;
        
        /// <summary>
        /// The client's Login method uses this constructor and then fills the three fields one by
        /// one.
        /// </summary>
        public LoginRequestBody() {
        }
        
        /// <summary>
        /// Parameters follow the wire order of the fields.
        /// </summary>
        public LoginRequestBody(string CompanyName, string UserName, string Password) {
            this.CompanyName = CompanyName;
            this.UserName = UserName;
            this.Password = Password;
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [global::System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class LoginResponse {
        
        /// <summary>
        /// This is the reply counterpart of the Login element: the child of the reply body must be
        /// named LoginResponse in the YJBA namespace for WCF to fill Body; otherwise Body stays
        /// null.
        /// </summary>
        [global::System.ServiceModel.MessageBodyMemberAttribute(Name="LoginResponse", Namespace="YJBA", Order=0)]
        public RaldaZa.QD2013.WorkSpace.YJBAService.LoginResponseBody Body;
        
        public LoginResponse() {
        }
        
        public LoginResponse(RaldaZa.QD2013.WorkSpace.YJBAService.LoginResponseBody Body) {
            this.Body = Body;
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [global::System.Runtime.Serialization.DataContractAttribute(Namespace="YJBA")]
    public class LoginResponseBody {
        
        /// <summary>
        /// A missing LoginResult element in the reply leaves this field null.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string LoginResult;
        
        public LoginResponseBody() {
        }
        
        public LoginResponseBody(string LoginResult) {
            this.LoginResult = LoginResult;
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [global::System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class UploadYJBARequest {
        
        /// <summary>
        /// This is the unwrapped body element for the upload operation, carrying an auth code and
        /// the file bytes.
        /// </summary>
        [global::System.ServiceModel.MessageBodyMemberAttribute(Name="UploadYJBA", Namespace="YJBA", Order=0)]
        public RaldaZa.QD2013.WorkSpace.YJBAService.UploadYJBARequestBody Body;
        
        public UploadYJBARequest() {
        }
        
        public UploadYJBARequest(RaldaZa.QD2013.WorkSpace.YJBAService.UploadYJBARequestBody Body) {
            this.Body = Body;
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [global::System.Runtime.Serialization.DataContractAttribute(Namespace="YJBA")]
    public class UploadYJBARequestBody {
        
        /// <summary>
        /// Authcode is written first, ahead of the file bytes at Order=1.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Authcode;
        
        /// <summary>
        /// The data contract serializer writes a byte array as one base64 text element, so a 3-byte
        /// file becomes 4 characters and larger files grow by about a third; a null array is left
        /// out because of EmitDefaultValue=false.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public byte[] file;
        
        public UploadYJBARequestBody() {
        }
        
        /// <summary>
        /// Keeps the caller's array rather than a copy, so changing the array before the message is
        /// sent changes what is uploaded.
        /// </summary>
        public UploadYJBARequestBody(string Authcode, byte[] file) {
            this.Authcode = Authcode;
            this.file = file;
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [global::System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class UploadYJBAResponse {
        
        /// <summary>
        /// The reply body's child must be named UploadYJBAResponse; otherwise Body stays null.
        /// </summary>
        [global::System.ServiceModel.MessageBodyMemberAttribute(Name="UploadYJBAResponse", Namespace="YJBA", Order=0)]
        public RaldaZa.QD2013.WorkSpace.YJBAService.UploadYJBAResponseBody Body;
        
        public UploadYJBAResponse() {
        }
        
        public UploadYJBAResponse(RaldaZa.QD2013.WorkSpace.YJBAService.UploadYJBAResponseBody Body) {
            this.Body = Body;
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [global::System.Runtime.Serialization.DataContractAttribute(Namespace="YJBA")]
    public class UploadYJBAResponseBody {
        
        /// <summary>
        /// Holds whatever string the service returns for the upload, or null if the element was
        /// absent.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string UploadYJBAResult;
        
        public UploadYJBAResponseBody() {
        }
        
        public UploadYJBAResponseBody(string UploadYJBAResult) {
            this.UploadYJBAResult = UploadYJBAResult;
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [global::System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class ReplaceProjectRequest {
        
        /// <summary>
        /// This request shares its body layout with AddProject, so on the wire only this element
        /// name, ReplaceProject, tells the two operations apart.
        /// </summary>
        [global::System.ServiceModel.MessageBodyMemberAttribute(Name="ReplaceProject", Namespace="YJBA", Order=0)]
        public RaldaZa.QD2013.WorkSpace.YJBAService.ReplaceProjectRequestBody Body;
        
        public ReplaceProjectRequest() {
        }
        
        public ReplaceProjectRequest(RaldaZa.QD2013.WorkSpace.YJBAService.ReplaceProjectRequestBody Body) {
            this.Body = Body;
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [global::System.Runtime.Serialization.DataContractAttribute(Namespace="YJBA")]
    public class ReplaceProjectRequestBody {
        
        /// <summary>
        /// Fields go out in the order Authcode, CompanyID, UserID, file (Order 0 to 3).
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Authcode;
        
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string CompanyID;
        
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string UserID;
        
        /// <summary>
        /// Encoded as base64, like the upload body's file, and omitted when null.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public byte[] file;
        
        public ReplaceProjectRequestBody() {
        }
        
        /// <summary>
        /// Parameters follow the wire order of the four fields.
        /// </summary>
        public ReplaceProjectRequestBody(string Authcode, string CompanyID, string UserID, byte[] file) {
            this.Authcode = Authcode;
            this.CompanyID = CompanyID;
            this.UserID = UserID;
            this.file = file;
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [global::System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class ReplaceProjectResponse {
        
        /// <summary>
        /// Body stays null unless the reply contains a ReplaceProjectResponse element in the YJBA
        /// namespace.
        /// </summary>
        [global::System.ServiceModel.MessageBodyMemberAttribute(Name="ReplaceProjectResponse", Namespace="YJBA", Order=0)]
        public RaldaZa.QD2013.WorkSpace.YJBAService.ReplaceProjectResponseBody Body;
        
        public ReplaceProjectResponse() {
        }
        
        public ReplaceProjectResponse(RaldaZa.QD2013.WorkSpace.YJBAService.ReplaceProjectResponseBody Body) {
            this.Body = Body;
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [global::System.Runtime.Serialization.DataContractAttribute(Namespace="YJBA")]
    public class ReplaceProjectResponseBody {
        
        /// <summary>
        /// Null when the reply omits the result element.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string ReplaceProjectResult;
        
        public ReplaceProjectResponseBody() {
        }
        
        public ReplaceProjectResponseBody(string ReplaceProjectResult) {
            this.ReplaceProjectResult = ReplaceProjectResult;
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [global::System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class AddProjectRequest {
        
        /// <summary>
        /// The body layout matches ReplaceProject; the element name AddProject selects this
        /// operation.
        /// </summary>
        [global::System.ServiceModel.MessageBodyMemberAttribute(Name="AddProject", Namespace="YJBA", Order=0)]
        public RaldaZa.QD2013.WorkSpace.YJBAService.AddProjectRequestBody Body;
        
        public AddProjectRequest() {
        }
        
        public AddProjectRequest(RaldaZa.QD2013.WorkSpace.YJBAService.AddProjectRequestBody Body) {
            this.Body = Body;
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [global::System.Runtime.Serialization.DataContractAttribute(Namespace="YJBA")]
    public class AddProjectRequestBody {
        
        /// <summary>
        /// AddProject uses the same field order as the replace request: Authcode, CompanyID,
        /// UserID, then file.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Authcode;
        
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string CompanyID;
        
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string UserID;
        
        /// <summary>
        /// The whole file is carried inline as one base64 element.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public byte[] file;
        
        public AddProjectRequestBody() {
        }
        
        /// <summary>
        /// Stores the array reference without copying it.
        /// </summary>
        public AddProjectRequestBody(string Authcode, string CompanyID, string UserID, byte[] file) {
            this.Authcode = Authcode;
            this.CompanyID = CompanyID;
            this.UserID = UserID;
            this.file = file;
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [global::System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class AddProjectResponse {
        
        /// <summary>
        /// Body stays null unless the reply contains an AddProjectResponse element in the YJBA
        /// namespace.
        /// </summary>
        [global::System.ServiceModel.MessageBodyMemberAttribute(Name="AddProjectResponse", Namespace="YJBA", Order=0)]
        public RaldaZa.QD2013.WorkSpace.YJBAService.AddProjectResponseBody Body;
        
        public AddProjectResponse() {
        }
        
        public AddProjectResponse(RaldaZa.QD2013.WorkSpace.YJBAService.AddProjectResponseBody Body) {
            this.Body = Body;
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [global::System.Runtime.Serialization.DataContractAttribute(Namespace="YJBA")]
    public class AddProjectResponseBody {
        
        /// <summary>
        /// Returned unchanged by the client's AddProject method, or null if the element was absent.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string AddProjectResult;
        
        public AddProjectResponseBody() {
        }
        
        public AddProjectResponseBody(string AddProjectResult) {
            this.AddProjectResult = AddProjectResult;
        }
    }
    
    /// <remarks/>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class YJBAServerSoapClient : global::System.ServiceModel.ClientBase<YJBAServerSoap>, YJBAServerSoap {
        
        /// <summary>
        /// Takes the endpoint for the YJBAServerSoap contract from the application configuration.
        /// </summary>
        public YJBAServerSoapClient() {
        }

        /// <summary>
        /// Selects a named endpoint from configuration and uses its binding and address.
        /// </summary>
        public YJBAServerSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }

        /// <summary>
        /// Uses the named configured endpoint, but the given address replaces the configured one,
        /// so one configuration entry can point at different servers.
        /// </summary>
        public YJBAServerSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <summary>
        /// Works like the string overload, but takes an EndpointAddress, which can also carry
        /// identity and address headers.
        /// </summary>
        public YJBAServerSoapClient(string endpointConfigurationName, global::System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <summary>
        /// Builds the client with no configuration file at all; the binding alone decides
        /// transport, encoding and security.
        /// </summary>
        public YJBAServerSoapClient(global::System.ServiceModel.Channels.Binding binding, global::System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        /// <summary>
        /// This explicit interface member is reachable only through the interface type, not through
        /// a YJBAServerSoapClient variable, which is why the public Login method below casts this
        /// before calling it.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::RaldaZa.QD2013.WorkSpace.YJBAService.LoginResponse YJBAServerSoap.Login(RaldaZa.QD2013.WorkSpace.YJBAService.LoginRequest request) {
            // ClientBase creates the channel on first access and opens it automatically on the
            // first call; a SOAP fault comes back as a FaultException and transport problems as
            // CommunicationException or TimeoutException, none of which are caught here.
            return base.Channel.Login(request);
        }
        
        /// <summary>
        /// Returns the service's LoginResult string as is, with no parsing or checking, so the
        /// caller decides what counts as success.
        /// </summary>
        public string Login(string CompanyName, string UserName, string Password) {
            // A new message and a new body are built on every call, so separate calls never share
            // request objects.
            RaldaZa.QD2013.WorkSpace.YJBAService.LoginRequest inValue = new RaldaZa.QD2013.WorkSpace.YJBAService.LoginRequest();
            inValue.Body = new RaldaZa.QD2013.WorkSpace.YJBAService.LoginRequestBody();
            inValue.Body.CompanyName = CompanyName;
            inValue.Body.UserName = UserName;
            inValue.Body.Password = Password;
            // The cast routes the call to the explicit interface member, which forwards the
            // message to the channel; the call blocks until a reply or an exception arrives.
            RaldaZa.QD2013.WorkSpace.YJBAService.LoginResponse retVal = ((YJBAServerSoap)(this)).Login(inValue);
            // If the reply lacked the LoginResponse element, Body is null and this line throws
            // NullReferenceException; if only LoginResult was missing, null is returned.
            return retVal.Body.LoginResult;
        }
        
        /// <summary>
        /// This explicit member forwards the prepared upload message to the channel unchanged.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::RaldaZa.QD2013.WorkSpace.YJBAService.UploadYJBAResponse YJBAServerSoap.UploadYJBA(RaldaZa.QD2013.WorkSpace.YJBAService.UploadYJBARequest request) {
            return base.Channel.UploadYJBA(request);
        }
        
        /// <summary>
        /// Sends the entire file in a single message, so after base64 encoding its size must fit
        /// the message limits of the binding in use.
        /// </summary>
        public string UploadYJBA(string Authcode, byte[] file) {
            RaldaZa.QD2013.WorkSpace.YJBAService.UploadYJBARequest inValue = new RaldaZa.QD2013.WorkSpace.YJBAService.UploadYJBARequest();
            inValue.Body = new RaldaZa.QD2013.WorkSpace.YJBAService.UploadYJBARequestBody();
            inValue.Body.Authcode = Authcode;
            inValue.Body.file = file;
            // The call goes through the interface cast because the message-level member is
            // explicitly implemented.
            RaldaZa.QD2013.WorkSpace.YJBAService.UploadYJBAResponse retVal = ((YJBAServerSoap)(this)).UploadYJBA(inValue);
            // Throws NullReferenceException when the reply has no UploadYJBAResponse element, and
            // returns null when only the result element is absent.
            return retVal.Body.UploadYJBAResult;
        }
        
        /// <summary>
        /// This explicit member passes the replace message straight to the channel.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::RaldaZa.QD2013.WorkSpace.YJBAService.ReplaceProjectResponse YJBAServerSoap.ReplaceProject(RaldaZa.QD2013.WorkSpace.YJBAService.ReplaceProjectRequest request) {
            return base.Channel.ReplaceProject(request);
        }
        
        /// <summary>
        /// Takes the same arguments in the same order as AddProject; only the operation element
        /// sent to the service differs.
        /// </summary>
        public string ReplaceProject(string Authcode, string CompanyID, string UserID, byte[] file) {
            RaldaZa.QD2013.WorkSpace.YJBAService.ReplaceProjectRequest inValue = new RaldaZa.QD2013.WorkSpace.YJBAService.ReplaceProjectRequest();
            inValue.Body = new RaldaZa.QD2013.WorkSpace.YJBAService.ReplaceProjectRequestBody();
            inValue.Body.Authcode = Authcode;
            inValue.Body.CompanyID = CompanyID;
            inValue.Body.UserID = UserID;
            inValue.Body.file = file;
            // The call blocks until the service replies or the channel raises an exception.
            RaldaZa.QD2013.WorkSpace.YJBAService.ReplaceProjectResponse retVal = ((YJBAServerSoap)(this)).ReplaceProject(inValue);
            // A reply without the ReplaceProjectResponse element leaves Body null, and this line
            // then throws NullReferenceException.
            return retVal.Body.ReplaceProjectResult;
        }
        
        /// <summary>
        /// This explicit member passes the add message straight to the channel.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::RaldaZa.QD2013.WorkSpace.YJBAService.AddProjectResponse YJBAServerSoap.AddProject(RaldaZa.QD2013.WorkSpace.YJBAService.AddProjectRequest request) {
            return base.Channel.AddProject(request);
        }
        
        /// <summary>
        /// Builds an AddProject message from the four arguments and returns the service's result
        /// string unchanged.
        /// </summary>
        public string AddProject(string Authcode, string CompanyID, string UserID, byte[] file) {
            RaldaZa.QD2013.WorkSpace.YJBAService.AddProjectRequest inValue = new RaldaZa.QD2013.WorkSpace.YJBAService.AddProjectRequest();
            inValue.Body = new RaldaZa.QD2013.WorkSpace.YJBAService.AddProjectRequestBody();
            inValue.Body.Authcode = Authcode;
            inValue.Body.CompanyID = CompanyID;
            inValue.Body.UserID = UserID;
            inValue.Body.file = file;
            // Passing a null file leaves the file element out of the request because of
            // EmitDefaultValue=false.
            RaldaZa.QD2013.WorkSpace.YJBAService.AddProjectResponse retVal = ((YJBAServerSoap)(this)).AddProject(inValue);
            // Returns null when the reply omits AddProjectResult, and throws
            // NullReferenceException when the reply has no body element.
            return retVal.Body.AddProjectResult;
        }
    }
}
