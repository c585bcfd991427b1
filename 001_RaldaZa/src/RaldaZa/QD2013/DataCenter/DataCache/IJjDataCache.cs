using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.DataCenter.DataCache
{
    public interface IJjDataCache
    {
        /// <summary>
        /// Looks up material data by number or by a material info object.
        /// </summary>
        IMaterialData GetMaterialData(string bh);

        IMaterialData GetMaterialData(IBaseReadClInfo clInfo);
    }
}
