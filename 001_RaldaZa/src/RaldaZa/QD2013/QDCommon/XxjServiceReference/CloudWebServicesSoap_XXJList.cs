using System.CodeDom.Compiler;
using System.Xml.Serialization;
using System.ComponentModel;
using System.ServiceModel;

namespace RaldaZa.QD2013.QDCommon.XxjServiceReference
{
    /// <summary>
    /// GetXXJModelRequest
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough, EditorBrowsable(EditorBrowsableState.Advanced), GeneratedCode("System.ServiceModel", "4.0.0.0"), MessageContract(WrapperName = "GetXXJModel", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class GetXXJModelRequest
    {
        /// <summary>
        /// GetXXJModel 的ClassID
        /// </summary>
        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 0), XmlElement(IsNullable = true)]
        public int? ClassID;
        /// <summary>
        /// GetXXJModel 的BeginTime
        /// </summary>
        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 1)]
        public string BeginTime;
        /// <summary>
        /// GetXXJModel 的EndTime
        /// </summary>
        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 2)]
        public string EndTime;
        /// <summary>
        /// GetXXJModel 的AreaIDs
        /// </summary>
        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 3)]
        public string AreaIDs;
        /// <summary>
        /// GetXXJModel 的page
        /// </summary>
        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 4)]
        public int page;
        /// <summary>
        /// GetXXJModel 的PageSize
        /// </summary>
        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 5)]
        public int PageSize;
        /// <summary>
        /// GetXXJModel 的qKeyWord
        /// </summary>
        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 6)]
        public string qKeyWord;
    }

    /// <summary>
    /// GetXXJModelResponse
    /// </summary>
    [GeneratedCode("System.ServiceModel", "4.0.0.0"), System.Diagnostics.DebuggerStepThrough, EditorBrowsable(EditorBrowsableState.Advanced), MessageContract(WrapperName = "GetXXJModelResponse", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class GetXXJModelResponse
    {
        /// <summary>
        /// GetXXJModelResponse 的GetXXJModelResult
        /// </summary>
        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 0)]
        public string GetXXJModelResult;
    }
}
