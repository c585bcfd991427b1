/*
 * Opens the ration and material databases from the data folder under the application startup
 * directory. RationEngine is static: it is built once from MaterialEngine and shared by every
 * caller. RationLibrary and MaterialLibrary both create the folder if it is missing. Each read of
 * them returns a new BaseLibrary and nothing is cached.
 */
using RaldaZa.DevUIControl;
using System.Windows.Forms;
using System.IO;
using RaldaZa.QD2013.DataCenter;
using RaldaZaLib;
using RaldaZaLib.Data;
using RaldaZaLib.ImportSegment;

namespace RaldaZa.QD2013.DataProcess
{
    public class RationNavigationManager : DataLib
    {
        #region 定额管理器
        private static RationDataEngine mRationEngine;
        public static RationDataEngine RationEngine
        {
            get
            {
                // Created on first access from MaterialEngine and an empty query string, then
                // reused.
                if (mRationEngine == null) mRationEngine = RationDataEngine.Query(MaterialEngine, "");
                return mRationEngine;
            }
        }

        private static MaterialDataEngine mMaterialEngine;

        //定额数据库路径
        private readonly string mRationDbFolderPath = Application.StartupPath + "\\数据文件";

        public BaseLibrary RationLibrary
        {
            get
            {

                string folderPath = mRationDbFolderPath;
                if (!Directory.Exists(folderPath)) Directory.CreateDirectory(folderPath);
                // Fixed .mdb file name inside the data folder, opened below through Jet.
                string fp = folderPath + "\\全国统一安装工程预算定额工程量计算规则(2013).mdb";


                // A new library is opened on every property read, so callers should keep the
                // instance they receive rather than read the property again.
                BaseLibrary sys = new BaseLibrary();
                sys.InitalizeWithJet32(fp, QuantityListSoftData.VersionOfDefaultRationSql, QuantityListSoftData.VersionOfDefaultRationData);
                return sys;


            }

        }



        public BaseLibrary MaterialLibrary
        {
            get
            {
                string folderPath = mRationDbFolderPath;
                if (!Directory.Exists(folderPath)) Directory.CreateDirectory(folderPath);
                string fp = folderPath + "\\材料参考数据(sql-3.8.10.2).db";


                BaseLibrary sys = new BaseLibrary();
                // Unlike RationLibrary, this .db file is opened through SQLite.
                sys.InitalizeWithSQLite(fp);
                return sys;
            }
        }

        #endregion

    }
}
