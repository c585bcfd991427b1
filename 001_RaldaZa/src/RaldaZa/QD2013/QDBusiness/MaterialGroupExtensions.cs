/*
 * Extension methods giving a material's parent group and its components; Group always returns null
 * and Contents never returns null.
 */
using System.Collections.Generic;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QDBusiness
{
    /// <summary>
    /// 材料所在的组与组的内容
    /// </summary>
    public static class MaterialGroupExtensions
    {
        /// <summary>
        /// 材料所属的组合材料；库中的材料各自独立，没有所属的组
        /// </summary>
        public static IMaterialData Group(this IMaterialData material)
        {
            return null;
        }

        /// <summary>
        /// 组合材料的组成
        /// </summary>
        public static IList<IMaterialData> Contents(this IMaterialData material)
        {
            // A null list from GetMaterials becomes a fresh empty list, so callers can loop over
            // the result without a null check.
            return material.GetMaterials() ?? new List<IMaterialData>();
        }
    }
}
