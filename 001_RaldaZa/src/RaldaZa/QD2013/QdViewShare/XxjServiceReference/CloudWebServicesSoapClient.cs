using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ServiceModel;
namespace RaldaZa.QD2013.QdViewShare.XxjServiceReference
{
	[GeneratedCode("System.ServiceModel", "4.0.0.0")]
	[DebuggerStepThrough]
	public class CloudWebServicesSoapClient : ClientBase<CloudWebServicesSoap>, CloudWebServicesSoap
	{
	}
}
