using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// 机械信息与组价用信息接口
    /// </summary>
    public class JjMaterialData : MaterialData
    {
        /// <summary>
        /// 材料归入的结果表（如 固定工料机、X(主要加工)），写入主要材料行的 ResultMaterials
        /// </summary>
        public string VariableInfos { get; set; }

        /// <summary>
        /// 取数编码，写入主要材料行的 QXBM
        /// </summary>
        public string Qxbm { get; set; }
    }
}
