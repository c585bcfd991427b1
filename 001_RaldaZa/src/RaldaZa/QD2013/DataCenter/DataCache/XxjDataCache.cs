/*
 * Looks up information-price materials by number and rereads the list from the library file on
 * every call. There is nothing to preload, and changes to the file show at once.
 */
using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.QDCommon.Utils;

namespace RaldaZa.QD2013.DataCenter.DataCache
{
    /// <summary>
    /// 按编号从信息价库(<see cref="Xlib.JgXxjDbFilePath"/>)取材料及其价格; 库不存在或没有该编号时为空
    /// </summary>
    public class XxjDataCache : IJjDataCache
    {
        public IMaterialData GetMaterialData(string bh)
        {
            List<XXJMaterial> materials = XxjDbHelper.GetXxj(Xlib.JgXxjDbFilePath);
            // Returns the first material whose BH equals bh, or null when the list is null or has
            // no match.
            return materials == null ? null : materials.FirstOrDefault(m => m.BH == bh);
        }

        public IMaterialData GetMaterialData(IBaseReadClInfo clInfo)
        {
            return clInfo == null ? null : this.GetMaterialData(clInfo.BH);
        }

        /// <summary>
        /// 信息价库有材料（重套机械由它替换）
        /// </summary>
        public bool ChangeReplace
        {
            get
            {
                List<XXJMaterial> materials = XxjDbHelper.GetXxj(Xlib.JgXxjDbFilePath);
                // True only when the list was read and holds at least one material.
                return materials != null && materials.Count > 0;
            }
        }

        /// <summary>
        /// 每次查找都读库，无须先读
        /// </summary>
        public void LoadData()
        {
        }

        public IMaterialData GetClforbh(string bh)
        {
            return this.GetMaterialData(bh);
        }
    }
}
