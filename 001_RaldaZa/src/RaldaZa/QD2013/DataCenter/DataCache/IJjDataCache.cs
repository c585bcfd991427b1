/*
 * Contract shared by the Jj and Jx data caches: material lookups by a code string or by an
 * IBaseReadClInfo, a data load step and a replacement flag.
 */
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.DataCenter.DataCache
{
    public interface IJjDataCache
    {
        IMaterialData GetMaterialData(string bh);

        IMaterialData GetMaterialData(IBaseReadClInfo clInfo);

        /// <summary>
        /// 库中有替换（重套机械所用的替换数据）
        /// </summary>
        bool ChangeReplace { get; }

        /// <summary>
        /// 读入库的数据（查找之前）
        /// </summary>
        void LoadData();

        /// <summary>
        /// 按编号取工料机；没有时为空
        /// </summary>
        IMaterialData GetClforbh(string bh);
    }
}
