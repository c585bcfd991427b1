/*
 * Helper for choosing brand prices for a material. SetMat and SetDefaultName store state that
 * later calls read. GetOtherPpMats() returns a new empty list, so GetOtherPpMats(mat) yields
 * nothing, GetAllPpjInfoList returns null and GetPpjCompanys returns an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 品牌询价选择帮助类
    /// </summary>
    public class PpjHelper : IDisposable
    {
        private string _defName;
        private MatCache _matCache;
        private IMaterialData _mat;

        public bool InitIsDispAll { get; set; }

        public void SetDefaultName(string name)
        {
            _defName = name;
        }

        public void SetMat(IMaterialData mat)
        {
            _mat = mat;
        }

        public string GetDefaultName()
        {
            return _defName;
        }

        /// <summary>
        /// 获取其他品牌材料
        /// </summary>
        /// <param name="mat"></param>
        /// <returns></returns>
        public IEnumerable<MaterialData> GetOtherPpMats(IMaterialData mat)
        {
            // Keeps only rows whose BH and GG both equal those of mat.
            return GetOtherPpMats().Where(p => p.BH == mat.BH && p.GG == mat.GG);
        }

        /// <summary>
        /// 获取其他品牌的材料规格+名称
        /// </summary>
        /// <returns></returns>
        public IEnumerable<MaterialData> GetOtherPpMats()
        {
            List<MaterialData> mats = new List<MaterialData>();

            return mats;
        }

        /// <summary>
        /// 获取所有的材料
        /// </summary>
        /// <returns></returns>
        public IEnumerable<MaterialData> GetAllMats()
        {
            return _matCache.GetMaterials();
        }

        /// <summary>
        /// 品牌价信息：所设材料（没有设时为全部）的其他品牌材料；没有时为 null
        /// </summary>
        public List<MaterialData> GetAllPpjInfoList()
        {
            // With no material set, the unfiltered overload is used. An empty result is turned
            // into null, so callers must check for null.
            var mats = (_mat != null ? GetOtherPpMats(_mat) : GetOtherPpMats()).ToList();
            return mats.Count == 0 ? null : mats;
        }

        /// <summary>
        /// 名称为 name 的品牌价信息的各家报价（品牌 PP 为厂家），按 rank 以单价排列
        /// </summary>
        public List<PpjCompanys> GetPpjCompanys(string name, InfoUiRankLib rank)
        {
            // A null from GetAllPpjInfoList is treated as an empty list, and rows are matched on
            // MC being equal to name.
            var mats = (GetAllPpjInfoList() ?? new List<MaterialData>()).Where(p => p.MC == name);
            // LowRank sorts by DJ ascending and any other rank sorts descending. Ties keep their
            // order because LINQ sorting is stable.
            mats = rank == InfoUiRankLib.LowRank ? mats.OrderBy(p => p.DJ) : mats.OrderByDescending(p => p.DJ);
            return mats.Select(p => new PpjCompanys { Company = p.PP, Material = p }).ToList();
        }

        #region IDisposable 成员

        public void Dispose()
        {
            // Only the default name is cleared; _mat and _matCache are left as they are.
            _defName = null;
        }

        #endregion IDisposable 成员
    }
}
