using RaldaZa.QD2013.Data.Core.Material.Interface;
using RaldaZa.QD2013.Data.Core.Material.Model;
using RaldaZa.QD2013.Data.Common.Utils;

namespace RaldaZa.QD2013.Data.Core.Material
{
    public partial class CLB : BaseSqliteDbDal, ICLB
    {
        #region 材料标常量

        /// <summary>
        /// 人工类别编码
        /// </summary>
        public const string cRgLbbm = "0001";

        /// <summary>
        /// 材料类别编码1
        /// </summary>
        public const string MaterialCategoryCode1 = "4901";

        /// <summary>
        /// 材料类别编码2
        /// </summary>
        public const string MaterialCategoryCode2 = "4900";

        /// <summary>
        /// 机械类别编码1
        /// </summary>
        public const string MachineryCategoryCode1 = "9945";

        /// <summary>
        /// 机械类别编码2
        /// </summary>
        public const string MachineryCategoryCode2 = "9900";

        /// <summary>
        /// 设备类别编码1
        /// </summary>
        public const string EquipmentCategoryCode1 = "7901";

        /// <summary>
        /// 设备类别编码2
        /// </summary>
        public const string EquipmentCategoryCode2 = "7900";

        /// <summary>
        /// cBhMin
        /// </summary>
        public const string cBhMinStr = "1001";

        /// <summary>
        /// cBhMax
        /// </summary>
        public const string cBhMaxStr = "9999";

        #endregion
    }
}
