using System.CodeDom.Compiler;
using System.Xml.Serialization;
using System.ComponentModel;
using System.ServiceModel;

namespace RaldaZa.QD2013.QDCommon.XxjServiceReference
{
    /// <summary>
    /// ListCountRequest
    /// </summary>
    [GeneratedCode("System.ServiceModel", "4.0.0.0"), System.Diagnostics.DebuggerStepThrough, MessageContract(WrapperName = "ListCount", WrapperNamespace = "http://tempuri.org/", IsWrapped = true), EditorBrowsable(EditorBrowsableState.Advanced)]
    public class ListCountRequest
    {
        /// <summary>
        /// ListCount 的ClassID
        /// </summary>
        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 0), XmlElement(IsNullable = true)]
        public int? ClassID;
        /// <summary>
        /// ListCount 的KeyWord
        /// </summary>
        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 1)]
        public string KeyWord;
    }

    /// <summary>
    /// ListCountResponse
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Advanced), GeneratedCode("System.ServiceModel", "4.0.0.0"), System.Diagnostics.DebuggerStepThrough, MessageContract(WrapperName = "ListCountResponse", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class ListCountResponse
    {
        /// <summary>
        /// ListCountResponse 的ListCountResult
        /// </summary>
        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 0)]
        public string ListCountResult;
    }
}
