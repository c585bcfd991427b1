using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.ServiceModel;
using System.Xml.Serialization;
namespace RaldaZa.QD2013.QdViewShare.XxjServiceReference
{
	[GeneratedCode("System.ServiceModel", "4.0.0.0"), EditorBrowsable(EditorBrowsableState.Advanced), MessageContract(WrapperName="ListCountResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
	[DebuggerStepThrough]
	public class ListCountResponse
	{
		[MessageBodyMember(Namespace="http://tempuri.org/", Order=0)]
		public string ListCountResult;
	}
}
