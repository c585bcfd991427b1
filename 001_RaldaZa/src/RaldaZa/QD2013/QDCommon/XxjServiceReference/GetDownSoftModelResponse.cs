using System.CodeDom.Compiler;
using System.Xml.Serialization;
using System.ComponentModel;
using System.ServiceModel;

namespace RaldaZa.QD2013.QDCommon.XxjServiceReference
{


    /// <summary>
    /// GetDownSoftModelResponse
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough, EditorBrowsable(EditorBrowsableState.Advanced), GeneratedCode("System.ServiceModel", "4.0.0.0"), MessageContract(WrapperName = "GetDownSoftModelResponse", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class GetDownSoftModelResponse
    {
        /// <summary>
        /// GetDownSoftModelResponse 的GetDownSoftModelResult
        /// </summary>
        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 0)]
        public string GetDownSoftModelResult;
    }
}
