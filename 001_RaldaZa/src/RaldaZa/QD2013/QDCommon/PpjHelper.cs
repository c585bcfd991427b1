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
            // Both BH and GG must match, so a row with the same code but another spec is excluded.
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
            // Each call reads the cache's XML file again, because MatCache loads on every
            // GetMaterials call.
            return _matCache.GetMaterials();
        }

        #region IDisposable 成员

        public void Dispose()
        {
            // Only the default name is cleared. The material and the cache reference are left as
            // they were set.
            _defName = null;
        }

        #endregion IDisposable 成员
    }
}
