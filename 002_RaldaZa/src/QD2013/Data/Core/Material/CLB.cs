
namespace RaldaZa.QD2013.Data.Core.Material
{
    /// <summary>
    /// 数据访问类:CLB表
    /// </summary>
    public class CLB : BaseSqliteDbDal, RaldaZa.QD2013.Data.Core.Material.Interface.ICLB
    {
        //增加自由的材料类别编码
        //1：燃气
        public const string cRgLbbm = "0001";//燃气
        //2：材料
        public const string cClLbbm_1 = "4901";//主材
        /// <summary>
        /// Free category codes come in pairs per kind: a main code and an auxiliary code, such as
        /// 4901 and 4900 for materials.
        /// </summary>
        public const string cClLbbm_2 = "4900";//辅材
        //3：机械
        public const string cJxLbbm_1 = "9945";//机械台班含税金额4941+机械台班不含税金额4942
        public const string cJxLbbm_2 = "9900";//辅材
        //4：设备
        public const string cSbLbbm_1 = "7901";//主材
        public const string cSbLbbm_2 = "7900";//辅材
        /// <summary>
        /// Free numbers are four-character strings from 1001 to 9999, so they sort the same way as
        /// text and as numbers.
        /// </summary>
        public const string cBhMinStr = "1001";//自由最小编号
        public const string cBhMaxStr = "9999";//自由最大编号

        /// <summary>
        /// Holds at most one shared instance; it stays null until something assigns it.
        /// </summary>
        private static CLB _Instance = null;

    }
}
