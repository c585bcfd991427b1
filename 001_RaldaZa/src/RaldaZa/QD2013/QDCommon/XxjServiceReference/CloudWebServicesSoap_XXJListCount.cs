using System.CodeDom.Compiler;
using System.Xml.Serialization;
using System.ComponentModel;
using System.ServiceModel;

namespace RaldaZa.QD2013.QDCommon.XxjServiceReference
{
    /// <summary>
    /// XXJListCountRequest
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough, EditorBrowsable(EditorBrowsableState.Advanced), GeneratedCode("System.ServiceModel", "4.0.0.0"), MessageContract(WrapperName = "XXJListCount", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class XXJListCountRequest
    {
        /// <summary>
        /// XXJListCount 的ClassID
        /// </summary>
        [XmlElement(IsNullable = true), MessageBodyMember(Namespace = "http://tempuri.org/", Order = 0)]
        public int? ClassID;
        /// <summary>
        /// XXJListCount 的BeginTime
        /// </summary>
        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 1)]
        public string BeginTime;
        /// <summary>
        /// XXJListCount 的EndTime
        /// </summary>
        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 2)]
        public string EndTime;
        /// <summary>
        /// XXJListCount 的AreaIDs
        /// </summary>
        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 3)]
        public string AreaIDs;
        /// <summary>
        /// XXJListCount 的qKeyWord
        /// </summary>
        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 4)]
        public string qKeyWord;
    }

    /// <summary>
    /// XXJListCountResponse
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough, EditorBrowsable(EditorBrowsableState.Advanced), GeneratedCode("System.ServiceModel", "4.0.0.0"), MessageContract(WrapperName = "XXJListCountResponse", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class XXJListCountResponse
    {
        /// <summary>
        /// XXJListCountResponse 的XXJListCountResult
        /// </summary>
        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 0)]
        public string XXJListCountResult;
    }
}
