using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Xml.Serialization;

namespace RaldaZa.QD2013.QDCommon.XxjServiceReference
{
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EntityReferenceOfClass))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://tempuri.org/")]
    public abstract partial class EntityReference : RaldaZa.QD2013.QDCommon.XxjServiceReference.RelatedEnd
    {
        internal static EntityReference _instance = null;

        private EntityKey entityKeyField;

   }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EntityReferenceOfClass))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EntityReference))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://tempuri.org/")]
    public abstract partial class RelatedEnd :
            System.ComponentModel.INotifyPropertyChanged
    {
        private System.ComponentModel.PropertyChangedEventHandler
            PropertyChangedField;
        internal static RelatedEnd _instance = null;

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged
        {
            add { PropertyChangedField += value; }
            remove { PropertyChangedField -= value; }
        }
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DownSoft))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EntityObject))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://tempuri.org/")]
    public abstract partial class StructuralObject :
            System.ComponentModel.INotifyPropertyChanged
    {
        private System.ComponentModel.PropertyChangedEventHandler
            PropertyChangedField;
        private static StructuralObject _instance = null;

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged
        {
            add { PropertyChangedField += value; }
            remove { PropertyChangedField -= value; }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName = "XxjServiceReference.CloudWebServicesSoap")]
    public interface CloudWebServicesSoap

    {

        // CODEGEN: Generating message contract since the wrapper name (ListCount) of message ListCountRequest

        // does not match the default value (ListCount)
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ListCount", ReplyAction = "*")]

        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RaldaZa.QD2013.QDCommon.XxjServiceReference.EntityKeyMember[]))]

        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RaldaZa.QD2013.QDCommon.XxjServiceReference.StructuralObject))]

        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RaldaZa.QD2013.QDCommon.XxjServiceReference.RelatedEnd))]

        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        ListCountResponse ListCount(ListCountRequest request);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/Create", ReplyAction = "*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RaldaZa.QD2013.QDCommon.XxjServiceReference.EntityKeyMember[]))]

        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RaldaZa.QD2013.QDCommon.XxjServiceReference.StructuralObject))]

        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RaldaZa.QD2013.QDCommon.XxjServiceReference.RelatedEnd))]

        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]

        [return: System.ServiceModel.MessageParameterAttribute(Name = "CreateResult")]
        string Create(RaldaZa.QD2013.QDCommon.XxjServiceReference.DownSoft t);

        // CODEGEN: Generating message contract since the wrapper name (GetDownSoftModel) of message GetDownSoftModelRequest

        // does not match the default value (GetDownSoftModel)
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/GetDownSoftModel", ReplyAction = "*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RaldaZa.QD2013.QDCommon.XxjServiceReference.EntityKeyMember[]))]

        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RaldaZa.QD2013.QDCommon.XxjServiceReference.StructuralObject))]

        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RaldaZa.QD2013.QDCommon.XxjServiceReference.RelatedEnd))]

        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        GetDownSoftModelResponse GetDownSoftModel(GetDownSoftModelRequest request);

        // CODEGEN: Generating message contract since the wrapper name (GetXXJModel) of message GetXXJModelRequest

        // does not match the default value (GetXXJModel)
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/GetXXJModel", ReplyAction = "*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RaldaZa.QD2013.QDCommon.XxjServiceReference.EntityKeyMember[]))]

        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RaldaZa.QD2013.QDCommon.XxjServiceReference.StructuralObject))]

        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RaldaZa.QD2013.QDCommon.XxjServiceReference.RelatedEnd))]

        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        GetXXJModelResponse GetXXJModel(GetXXJModelRequest request);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/GetArea", ReplyAction = "*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RaldaZa.QD2013.QDCommon.XxjServiceReference.EntityKeyMember[]))]

        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RaldaZa.QD2013.QDCommon.XxjServiceReference.StructuralObject))]

        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RaldaZa.QD2013.QDCommon.XxjServiceReference.RelatedEnd))]

        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]

        [return: System.ServiceModel.MessageParameterAttribute(Name = "GetAreaResult")]
        string GetArea();

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/GetProvince", ReplyAction = "*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RaldaZa.QD2013.QDCommon.XxjServiceReference.EntityKeyMember[]))]

        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RaldaZa.QD2013.QDCommon.XxjServiceReference.StructuralObject))]

        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RaldaZa.QD2013.QDCommon.XxjServiceReference.RelatedEnd))]

        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]

        [return: System.ServiceModel.MessageParameterAttribute(Name = "GetProvinceResult")]
        string GetProvince();

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/GetCity", ReplyAction = "*")]

        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RaldaZa.QD2013.QDCommon.XxjServiceReference.EntityKeyMember[]))]

        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RaldaZa.QD2013.QDCommon.XxjServiceReference.StructuralObject))]

        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RaldaZa.QD2013.QDCommon.XxjServiceReference.RelatedEnd))]

        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]

        [return: System.ServiceModel.MessageParameterAttribute(Name = "GetCityResult")]
        string GetCity(string Province);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/GetAreaName", ReplyAction = "*")]

        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RaldaZa.QD2013.QDCommon.XxjServiceReference.EntityKeyMember[]))]

        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RaldaZa.QD2013.QDCommon.XxjServiceReference.StructuralObject))]

        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RaldaZa.QD2013.QDCommon.XxjServiceReference.RelatedEnd))]

        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]

        [return: System.ServiceModel.MessageParameterAttribute(Name = "GetAreaNameResult")]
        string GetAreaName(string City, string Province);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/GetAreaIDs", ReplyAction = "*")]

        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RaldaZa.QD2013.QDCommon.XxjServiceReference.EntityKeyMember[]))]

        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RaldaZa.QD2013.QDCommon.XxjServiceReference.StructuralObject))]

        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RaldaZa.QD2013.QDCommon.XxjServiceReference.RelatedEnd))]

        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]

        [return: System.ServiceModel.MessageParameterAttribute(Name = "GetAreaIDsResult")]
        string GetAreaIDs(string Province, string City, string AreaName);

        // CODEGEN: Generating message contract since the wrapper name (GetClassNavigation) of message GetClassNavigationRequest

        // does not match the default value (GetClassNavigation)
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/GetClassNavigation", ReplyAction = "*")]

        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RaldaZa.QD2013.QDCommon.XxjServiceReference.EntityKeyMember[]))]

        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RaldaZa.QD2013.QDCommon.XxjServiceReference.StructuralObject))]

        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RaldaZa.QD2013.QDCommon.XxjServiceReference.RelatedEnd))]

        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]

        [return: System.ServiceModel.MessageParameterAttribute(Name = "GetClassNavigationResult")]
        string GetClassNavigation();

        // CODEGEN: Generating message contract since the wrapper name (GetXXJNavigation) of message GetXXJNavigationRequest

        // does not match the default value (GetXXJNavigation)
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/GetXXJNavigation", ReplyAction = "*")]

        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RaldaZa.QD2013.QDCommon.XxjServiceReference.EntityKeyMember[]))]

        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RaldaZa.QD2013.QDCommon.XxjServiceReference.StructuralObject))]

        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RaldaZa.QD2013.QDCommon.XxjServiceReference.RelatedEnd))]

        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]

        [return: System.ServiceModel.MessageParameterAttribute(Name = "GetXXJNavigationResult")]
        string GetXXJNavigation();

        // CODEGEN: Generating message contract since the wrapper name (XXJListCount) of message XXJListCountRequest

        // does not match the default value (XXJListCount)
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/XXJListCount", ReplyAction = "*")]

        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RaldaZa.QD2013.QDCommon.XxjServiceReference.EntityKeyMember[]))]

        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RaldaZa.QD2013.QDCommon.XxjServiceReference.StructuralObject))]

        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RaldaZa.QD2013.QDCommon.XxjServiceReference.RelatedEnd))]

        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        XXJListCountResponse XXJListCount(XXJListCountRequest request);
    }

}
