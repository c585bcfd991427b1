using System.CodeDom.Compiler;
using System.Xml.Serialization;
using System.ServiceModel;
using System.ComponentModel;

namespace RaldaZa.QD2013.QDCommon.XxjServiceReference
{


    /// <summary>
    /// GetDownSoftModelRequest
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough, EditorBrowsable(EditorBrowsableState.Advanced), GeneratedCode("System.ServiceModel", "4.0.0.0"), MessageContract(WrapperName = "GetDownSoftModel", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class GetDownSoftModelRequest
    {
        /// <summary>
        /// GetDownSoftModelRequest 的ClassID
        /// </summary>
        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 0), XmlElement(IsNullable = true)]
        public int? ClassID;
        /// <summary>
        /// GetDownSoftModelRequest 的KeyWord
        /// </summary>
        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 1)]
        public string KeyWord;
        /// <summary>
        /// GetDownSoftModelRequest 的page
        /// </summary>
        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 2)]
        public int page;
        /// <summary>
        /// GetDownSoftModelRequest 的PageSize
        /// </summary>
        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 3)]
        public int PageSize;
    }
}
