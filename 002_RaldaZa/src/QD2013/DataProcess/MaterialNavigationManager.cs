/*
 * Holds the folder and file name of the material reference SQLite database. MaterialEngine creates
 * one MaterialDataEngine per instance on first read and returns the same object afterwards.
 */
using RaldaZa.DevUIControl;
using System.Windows.Forms;
using RaldaZaLib.ImportSegment;
using RaldaZaLib.Data;
using RaldaZaLib.PresentationLogic;
using RaldaZa.QD2013.DataCenter;

namespace RaldaZa.QD2013.DataProcess
{
    public class MaterialNavigationManager : DataLib
    {

        //材料数据库路径
        private readonly string mMaterialDbFolderPath = Application.StartupPath + "\\数据文件";
        //材料数据库文件路径
        private readonly string mMaterialDbFileName = "材料参考数据(sql-3.8.10.2).db";


        #region 材料管理器

        private MaterialDataEngine mMaterialEngine;
        public MaterialDataEngine MaterialEngine
        {
            get
            {
                // Query is called with an empty string, and the result is cached for later reads.
                if (mMaterialEngine == null) mMaterialEngine = MaterialDataEngine.Query("");
                return mMaterialEngine;
            }
        }



        private static MaterialNavigationManager mMaterialNavigationManager;
        #endregion
    }
}
