/*
 * A contract to fetch IMaterialData either by a bh string or from an IBaseReadClInfo.
 */
using RaldaZa.QD2013.Data.Core.Material;
using RaldaZa.QD2013.DataProcess.Builder.IData;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.DataCenter.DataCache
{
    public interface IJjDataCache
    {
        IMaterialData GetMaterialData(string bh);

        IMaterialData GetMaterialData(IBaseReadClInfo clInfo);
    }
}
