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
            return materials == null ? null : materials.FirstOrDefault(m => m.BH == bh);
        }

        public IMaterialData GetMaterialData(IBaseReadClInfo clInfo)
        {
            return clInfo == null ? null : this.GetMaterialData(clInfo.BH);
        }
    }
}
