/*
 * One row read by material navigation, either a category or a material, which keeps the source
 * DataRow next to its code, parent code and name.
 */
using System.Data;

namespace RaldaZa.QD2013.DataProcess
{
    /// <summary>
    /// 材料导航读到的一行：类别（IsClass）或材料。子父类型为 ClkFSonType（类别与其下的类别、材料）；父工料机编码是它所在的
    /// 上级类别的 ID（顶层类别为 "-1"）
    /// </summary>
    public class MaterialNavigationRow
    {
        public SupTypeEnm 子父类型 { get; set; }

        public string 工料机编码 { get; set; }

        public string 父工料机编码 { get; set; }

        public string 名称 { get; set; }

        public bool IsClass { get; set; }

        public DataRow Row { get; set; }
    }
}
