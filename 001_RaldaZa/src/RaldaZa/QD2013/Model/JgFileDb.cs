/*
 * Holds two in-memory material lists and looks up entries by code or by text match. The
 * constructor only prepares empty lists, chosen by the extension of the given path; rows come from
 * callers through the Materials and XxjMaterials properties.
 */
using System;
using System.Collections.Generic;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.QDCommon.Utils;


namespace RaldaZa.QD2013.Model
{
    public class JgFileDb : IDisposable
    {
        private readonly string _dbfile;
        private List<XXJMaterial> _materials;
        private List<XxjDbHelper.XxjRow> _xxjlist;
        private string _pjgc;

        public List<XXJMaterial> Materials
        {
            get { return _materials; }
            set { _materials = value; }
        }
        public List<XxjDbHelper.XxjRow> XxjMaterials
        {
            get { return _xxjlist; }
            set { _xxjlist = value; }
        }

        /// <summary>当前的分部工程名称</summary>
        public string Pjgc
        {
            get { return _pjgc; }
            set { _pjgc = value; }
        }

        public JgFileDb(string dbfile)
        {
            _materials = new List<XXJMaterial>();
            _dbfile = dbfile;
            _CheckAndBuildFinder();
        }
        public void Dispose()
        {
        }

        /// <summary>
        /// 检查并使用材料编号生成查找器
        /// </summary>
        private void _CheckAndBuildFinder()
        {
            // Path.GetExtension keeps the leading dot and the switch is case-sensitive, so an
            // uppercase .DB falls to default. For unmatched extensions, _xxjlist stays null until
            // XxjMaterials is assigned.
            switch (System.IO.Path.GetExtension(_dbfile))
            {
                case ".mdb":
                case ".accdb":
                    _materials = new List<XXJMaterial>();
                    break;
                case ".ldb":
                case ".db":
                    _CheckAndBuildMcGgDwFinder();
                    break;
                default:
                    return;
            }
        }
        /// <summary>准备信息价材料列表</summary>
        private void _CheckAndBuildMcGgDwFinder()
        {
            // An existing list is cleared rather than replaced, so callers holding a reference see
            // it emptied.
            if (_xxjlist == null)
                _xxjlist = new List<XxjDbHelper.XxjRow>();
            else
                _xxjlist.Clear();

        }


        /// <summary>获取材料信息</summary>
        public XXJMaterial GetMatInfo(string bh)
        {
            // Code matching is ordinal and ignores case; Find returns the first match, or the
            // type's default when there is none.
            return _materials.Find(p => string.Compare(p.BH, bh, StringComparison.OrdinalIgnoreCase) == 0);
        }


        /// <summary>获取材料信息</summary>
        public XxjDbHelper.XxjRow GetXxjMatInfo(string bh)
        {
            return _xxjlist.Find(p => string.Compare(p.CLBH, bh, StringComparison.OrdinalIgnoreCase) == 0);
        }


        /// <summary>按名称规格单位匹配查询</summary>
        public List<XxjDbHelper.XxjRow> SearchXxjMatInfo(string search)
        {
            // Unlike the code lookups, Contains here is ordinal and case-sensitive, and an empty
            // search string matches every row.
            return _xxjlist.FindAll(p => p.Mc_Gg_Dw.Contains(search));
        }
        /// <summary>按编号匹配查询</summary>
        public List<XxjDbHelper.XxjRow> SearchXxjByBH(string search)
        {
            return _xxjlist.FindAll(p => p.CLBH.Contains(search));
        }


        /// <summary>获取材料信息</summary>
        public XXJMaterial GetMatInfo(IMaterialData clInfo)
        {
            return _materials.Find(p => string.Compare(p.BH, clInfo.BH, StringComparison.OrdinalIgnoreCase) == 0);
        }

        /// <summary>
        /// 判断一个材料编码是否已经在当前数据库存在；
        /// 用于保存人材机配置文件时候的处理；
        /// </summary>
        public bool ExistMat(string bh)
        {
            // Uses the same case-insensitive code comparison as GetMatInfo.
            return _materials.Exists(p => string.Compare(p.BH, bh, StringComparison.OrdinalIgnoreCase) == 0);
        }
    }
}
