using System.CodeDom.Compiler;
using System.ServiceModel;

namespace RaldaZa.QD2013.QDCommon.XxjServiceReference
{
    /// <summary>
    /// Web Soap服务接口
    /// </summary>
    [ServiceContract(ConfigurationName = "XxjServiceReference.CloudWebServicesSoap")]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public interface CloudWebServicesSoap
    {
        [OperationContract(Action = "http://tempuri.org/Create", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(StructuralObject))]
        [ServiceKnownType(typeof(RelatedEnd))]
        [ServiceKnownType(typeof(EntityKeyMember[]))]
        string Create(DownSoft t);

        // CODEGEN: 因为消息协定未标记为 nillable，所以正在生成包装消息的请求元素
        [OperationContract(Action = "http://tempuri.org/GetDownSoftModel", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(RelatedEnd))]
        [ServiceKnownType(typeof(StructuralObject))]
        [ServiceKnownType(typeof(EntityKeyMember[]))]
        GetDownSoftModelResponse GetDownSoftModel(GetDownSoftModelRequest request);

        // CODEGEN: 因为消息协定未标记为 nillable，所以正在生成包装消息的请求元素
        [OperationContract(Action = "http://tempuri.org/ListCount", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(StructuralObject))]
        [ServiceKnownType(typeof(EntityKeyMember[]))]
        [ServiceKnownType(typeof(RelatedEnd))]
        ListCountResponse ListCount(ListCountRequest request);

        /// <summary>
        /// 获取下载软件主页面导航条
        /// </summary>
        [OperationContract(Action = "http://tempuri.org/GetClassNavigation", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(RelatedEnd))]
        [ServiceKnownType(typeof(StructuralObject))]
        [ServiceKnownType(typeof(EntityKeyMember[]))]
        string GetClassNavigation();

        /// <summary>
        /// 获取信息价主页面导航条
        /// </summary>
        [OperationContract(Action = "http://tempuri.org/GetXXJNavigation", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(RelatedEnd))]
        [ServiceKnownType(typeof(StructuralObject))]
        [ServiceKnownType(typeof(EntityKeyMember[]))]
        string GetXXJNavigation();

        // CODEGEN: 因为消息协定未标记为 nillable，所以正在生成包装消息的请求元素
        [OperationContract(Action = "http://tempuri.org/XXJListCount", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(RelatedEnd))]
        [ServiceKnownType(typeof(StructuralObject))]
        [ServiceKnownType(typeof(EntityKeyMember[]))]
        XXJListCountResponse XXJListCount(XXJListCountRequest request);

        // CODEGEN: 因为消息协定未标记为 nillable，所以正在生成包装消息的请求元素
        [OperationContract(Action = "http://tempuri.org/GetXXJModel", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(RelatedEnd))]
        [ServiceKnownType(typeof(EntityKeyMember[]))]
        [ServiceKnownType(typeof(StructuralObject))]
        GetXXJModelResponse GetXXJModel(GetXXJModelRequest request);

        /// <summary>
        /// 获取大区
        /// </summary>
        [OperationContract(Action = "http://tempuri.org/GetArea", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(RelatedEnd))]
        [ServiceKnownType(typeof(StructuralObject))]
        [ServiceKnownType(typeof(EntityKeyMember[]))]
        string GetArea();

        /// <summary>
        /// 获取省份信息
        /// </summary>
        [OperationContract(Action = "http://tempuri.org/GetProvince", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(RelatedEnd))]
        [ServiceKnownType(typeof(EntityKeyMember[]))]
        [ServiceKnownType(typeof(StructuralObject))]
        string GetProvince();

        /// <summary>
        /// 获取地市
        /// </summary>
        /// <param name="Province">省份</param>
        [OperationContract(Action = "http://tempuri.org/GetCity", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(EntityKeyMember[]))]
        [ServiceKnownType(typeof(RelatedEnd))]
        [ServiceKnownType(typeof(StructuralObject))]
        string GetCity(string Province);

        /// <summary>
        /// 获取地区
        /// </summary>
        /// <param name="City">地市</param>
        /// <param name="Province">省份</param>
        [OperationContract(Action = "http://tempuri.org/GetAreaName", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(StructuralObject))]
        [ServiceKnownType(typeof(EntityKeyMember[]))]
        [ServiceKnownType(typeof(RelatedEnd))]
        string GetAreaName(string City, string Province);

        /// <summary>
        /// 获取省份，地市，地区组合ID值，下拉框动态查询用
        /// </summary>
        /// <param name="Province">省份</param>
        /// <param name="City">地市</param>
        /// <param name="AreaName">地区</param>
        [OperationContract(Action = "http://tempuri.org/GetAreaIDs", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(EntityKeyMember[]))]
        [ServiceKnownType(typeof(RelatedEnd))]
        [ServiceKnownType(typeof(StructuralObject))]
        string GetAreaIDs(string Province, string City, string AreaName);
    }
}
