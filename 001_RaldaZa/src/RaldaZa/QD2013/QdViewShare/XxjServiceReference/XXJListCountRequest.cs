using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.ServiceModel;
using System.Xml.Serialization;
namespace RaldaZa.QD2013.QdViewShare.XxjServiceReference
{
    [GeneratedCode("System.ServiceModel", "4.0.0.0"), EditorBrowsable(EditorBrowsableState.Advanced), MessageContract(WrapperName="XXJListCount", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [DebuggerStepThrough]
    public class XXJListCountRequest
    {
        [XmlElement(IsNullable=true), MessageBodyMember(Namespace="http://tempuri.org/", Order=0)]
        public int? ClassID;
        [MessageBodyMember(Namespace="http://tempuri.org/", Order=1)]
        public string BeginTime;
        [MessageBodyMember(Namespace="http://tempuri.org/", Order=2)]
        public string EndTime;
        [MessageBodyMember(Namespace="http://tempuri.org/", Order=3)]
        public string AreaIDs;
        [MessageBodyMember(Namespace="http://tempuri.org/", Order=4)]
        public string qKeyWord;
    }
}
