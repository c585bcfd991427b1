using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.ServiceModel;
using System.Xml.Serialization;
namespace RaldaZa.QD2013.QdViewShare.XxjServiceReference
{
    [GeneratedCode("System.ServiceModel", "4.0.0.0"), EditorBrowsable(EditorBrowsableState.Advanced), MessageContract(WrapperName="ListCount", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [DebuggerStepThrough]
    public class ListCountRequest
    {
        [XmlElement(IsNullable=true), MessageBodyMember(Namespace="http://tempuri.org/", Order=0)]
        public int? ClassID;
        [MessageBodyMember(Namespace="http://tempuri.org/", Order=1)]
        public string KeyWord;
    }
}
