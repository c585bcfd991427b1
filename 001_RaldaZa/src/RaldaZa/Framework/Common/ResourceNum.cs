/*
 * Defines fixed string codes that identify resource packages. 1000 to 4000 name single packages,
 * 5000 is the pricing template package, and 5001 to 5009 are its parts.
 */
namespace RaldaZa.Framework.Common
{
    /// <summary>
    /// 资源包放置的固定编号
    /// </summary>
    public sealed class ResourceNum
    {
        public const string ResourceNum_Material = "1000";
        public const string ResourceNum_Ration = "2000";
        public const string ResourceNum_Listing = "3000";
        public const string ResourceNum_ListingGuid = "4000";
        /// <summary>
        /// 计价模板资源包编号
        /// </summary>
        public const string ResourceNum_Template = "5000";
        /// <summary>
        /// These are const fields, so each using assembly keeps the value it was compiled against;
        /// changing a code means rebuilding those assemblies.
        /// </summary>
        public const string ResourceNum_Template_Kind = "5001";
        public const string ResourceNum_Template_Dir = "5002";
        public const string ResourceNum_Template_ProjectSummary = "5003";
        public const string ResourceNum_Template_FeeRation = "5004";
        public const string ResourceNum_Template_CostFee = "5005";
        public const string ResourceNum_Template_IntegratedUnitPrice = "5006";
        public const string ResourceNum_Template_OtherFee = "5007";
        public const string ResourceNum_Template_CostSummary = "5008";
        public const string ResourceNum_Template_FeeCondition = "5009";
    }
}
