using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace RaldaZa.QD2013.WorkSpace.YJBAService
{
    [DebuggerStepThrough]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [MessageContract(IsWrapped = false)]
    public class AddProjectRequest
    {
        [MessageBodyMember(Name = "AddProject", Namespace = "YJBA", Order = 0)]
        public AddProjectRequestBody Body;
    }

    [DebuggerStepThrough]
    [GeneratedCode("System.ServiceModel", "4.0.0.0"), EditorBrowsable(EditorBrowsableState.Advanced), DataContract(Namespace = "YJBA")]
    public class AddProjectRequestBody
    {
        [DataMember(EmitDefaultValue = false, Order = 0)]
        public string Authcode;
        [DataMember(EmitDefaultValue = false, Order = 1)]
        public string CompanyID;
        [DataMember(EmitDefaultValue = false, Order = 2)]
        public string UserID;
        [DataMember(EmitDefaultValue = false, Order = 3)]
        public byte[] file;
    }
}
