/*
 * Gives typed access to a SQLite material database through MyTable properties, with lookups of
 * Material rows by Code and MaterialChild rows by CId, and single-row deletes by Id. The
 * constructors only forward a connection string, or a file and password, to MySqliteDb.
 * RationContent and CLZC share the MaterialChild row type, but the child lookup and delete here
 * use only CLZC.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dapper.Rainbow.Sqlite;
using RaldaZa.QD2013.Data.Entity;

namespace RaldaZa.QD2013.Data
{
    public class DbMat : MySqliteDb<DbMat>
    {
        public DbMat()
        {


        }
        public DbMat(string conStr)
            : base(conStr)
        {
        }

       public DbMat(String file, string pwd)
            : base(file, pwd)
        {
        }

        public MyTable<MaterialCatalog> CLLB { get; set; }
        public MyTable<Material> CLB { get; set; }
        public MyTable<MaterialChild> RationContent { get; set; }
        public MyTable<MaterialChild> CLZC { get; set; }




        #region 自定义访问方法
        /// <summary>
        /// 通过材料编码查询材料记录
        /// </summary>
        /// <param name="bmCode"></param>
        /// <returns></returns>
        public IEnumerable<Material> SelectMaterialsByCode(string bmCode)
        {
            var rmu = CLB.Select(s => s.Code == bmCode);
            return rmu.AsEnumerable();
        }
        /// <summary>
        /// 通过父材料组成分析id查询子记录
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public IEnumerable<MaterialChild> SelectClzcByParentId(string where)
        {
            // CId holds the parent record's id, so this returns all child rows of one parent, or
            // an empty sequence when none match.
            var rmu = CLZC.Select(s => s.CId == where);
            return rmu.AsEnumerable();
        }

        #endregion


        #region 自定义删除方法
        public void DeleteMaterial(int id)
        {
            CLB.Delete(s => s.Id == id);
        }
        public void DeleteMaterialChild(int id)
        {
            CLZC.Delete(s => s.Id == id);
        }




        #endregion


    }
}
