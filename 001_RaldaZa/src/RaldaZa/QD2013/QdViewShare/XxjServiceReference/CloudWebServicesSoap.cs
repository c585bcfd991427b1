using Microsoft.CSharp.RuntimeBinder;
using System;
using System.CodeDom.Compiler;
using System.Data;
using System.ServiceModel;
using System.Xml.Serialization;
namespace RaldaZa.QD2013.QdViewShare.XxjServiceReference
{
	[GeneratedCode("System.ServiceModel", "4.0.0.0"), ServiceContract(ConfigurationName="XxjServiceReference.CloudWebServicesSoap")]
	public interface CloudWebServicesSoap
	{
		[OperationContract(Action="http://tempuri.org/Create", ReplyAction="*"), ServiceKnownType(typeof(EntityKeyMember[])), ServiceKnownType(typeof(StructuralObject)), ServiceKnownType(typeof(RelatedEnd))]
		[XmlSerializerFormat(SupportFaults=true)]
		string Create(DownSoft t);
		[OperationContract(Action="http://tempuri.org/GetDownSoftModel", ReplyAction="*"), ServiceKnownType(typeof(EntityKeyMember[])), ServiceKnownType(typeof(StructuralObject)), ServiceKnownType(typeof(RelatedEnd))]
		[XmlSerializerFormat(SupportFaults=true)]
		GetDownSoftModelResponse GetDownSoftModel(GetDownSoftModelRequest request);
		[OperationContract(Action="http://tempuri.org/ListCount", ReplyAction="*"), ServiceKnownType(typeof(EntityKeyMember[])), ServiceKnownType(typeof(StructuralObject)), ServiceKnownType(typeof(RelatedEnd))]
		[XmlSerializerFormat(SupportFaults=true)]
		ListCountResponse ListCount(ListCountRequest request);
		[OperationContract(Action="http://tempuri.org/GetClassNavigation", ReplyAction="*"), ServiceKnownType(typeof(EntityKeyMember[])), ServiceKnownType(typeof(StructuralObject)), ServiceKnownType(typeof(RelatedEnd))]
		[XmlSerializerFormat(SupportFaults=true)]
		string GetClassNavigation();
		[OperationContract(Action="http://tempuri.org/GetXXJNavigation", ReplyAction="*"), ServiceKnownType(typeof(EntityKeyMember[])), ServiceKnownType(typeof(StructuralObject)), ServiceKnownType(typeof(RelatedEnd))]
		[XmlSerializerFormat(SupportFaults=true)]
		string GetXXJNavigation();
		[OperationContract(Action="http://tempuri.org/XXJListCount", ReplyAction="*"), ServiceKnownType(typeof(EntityKeyMember[])), ServiceKnownType(typeof(StructuralObject)), ServiceKnownType(typeof(RelatedEnd))]
		[XmlSerializerFormat(SupportFaults=true)]
		XXJListCountResponse XXJListCount(XXJListCountRequest request);
		[OperationContract(Action="http://tempuri.org/GetXXJModel", ReplyAction="*"), ServiceKnownType(typeof(EntityKeyMember[])), ServiceKnownType(typeof(StructuralObject)), ServiceKnownType(typeof(RelatedEnd))]
		[XmlSerializerFormat(SupportFaults=true)]
		GetXXJModelResponse GetXXJModel(GetXXJModelRequest request);
		[OperationContract(Action="http://tempuri.org/GetArea", ReplyAction="*"), ServiceKnownType(typeof(EntityKeyMember[])), ServiceKnownType(typeof(StructuralObject)), ServiceKnownType(typeof(RelatedEnd))]
		[XmlSerializerFormat(SupportFaults=true)]
		string GetArea();
		[OperationContract(Action="http://tempuri.org/GetProvince", ReplyAction="*"), ServiceKnownType(typeof(EntityKeyMember[])), ServiceKnownType(typeof(StructuralObject)), ServiceKnownType(typeof(RelatedEnd))]
		[XmlSerializerFormat(SupportFaults=true)]
		string GetProvince();
		[OperationContract(Action="http://tempuri.org/GetCity", ReplyAction="*"), ServiceKnownType(typeof(EntityKeyMember[])), ServiceKnownType(typeof(StructuralObject)), ServiceKnownType(typeof(RelatedEnd))]
		[XmlSerializerFormat(SupportFaults=true)]
		string GetCity(string Province);
		[OperationContract(Action="http://tempuri.org/GetAreaName", ReplyAction="*"), ServiceKnownType(typeof(EntityKeyMember[])), ServiceKnownType(typeof(StructuralObject)), ServiceKnownType(typeof(RelatedEnd))]
		[XmlSerializerFormat(SupportFaults=true)]
		string GetAreaName(string City, string Province);
		[OperationContract(Action="http://tempuri.org/GetAreaIDs", ReplyAction="*"), ServiceKnownType(typeof(EntityKeyMember[])), ServiceKnownType(typeof(StructuralObject)), ServiceKnownType(typeof(RelatedEnd))]
		[XmlSerializerFormat(SupportFaults=true)]
		string GetAreaIDs(string Province, string City, string AreaName);
	}
}
