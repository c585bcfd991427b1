/*
 * Builds material records on request. The host keeps the provider it was built with and forwards
 * every call to it unchanged. The provider creates a fresh MaterialData on each call rather than
 * looking anything up.
 */
using RaldaZa.QD2013.Data.Core.UnitPrice;

namespace RaldaZa.QD2013.Data.Core.Material.CustomProvide
{
    /// <summary>
    /// 由材料提供者取材料
    /// </summary>
    public class MaterialProviderHost
    {
        private readonly XxjMaterialProvider provider;

        public MaterialProviderHost(XxjMaterialProvider provider)
        {
            this.provider = provider;
        }

        /// <summary>
        /// 类型为 type、标识为 id 的材料
        /// </summary>
        public MaterialData GetMaterial(int type, string id)
        {
            return this.provider.GetMaterial(type, id);
        }
    }

    /// <summary>
    /// 信息价材料的提供者: 按类型与标识(编号)生成材料, 其价格等由信息价行再填
    /// </summary>
    public class XxjMaterialProvider
    {
        public MaterialData GetMaterial(int type, string id)
        {
            // The number is cast straight to CoreElement and LB is derived from that element, so
            // equal inputs give equal but separate objects.
            CoreElement coreElement = (CoreElement)type;
            return new MaterialData
            {
                BH = id,
                CoreDataType = coreElement,
                LB = CoreDataConvertFacade.GetLb(coreElement)
            };
        }
    }
}
