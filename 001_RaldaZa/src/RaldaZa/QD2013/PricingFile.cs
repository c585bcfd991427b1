using System.Collections.Generic;
using System.Xml;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.UnitProjectSettings
{
    /// <summary>
    /// 计价文件: the rations (项目类型) a project's units can be priced with, by fee type, and the
    /// default one. The program keeps no pricing file: one default ration, 一般计税.
    /// </summary>
    public class PricingFile
    {
        public PricingFile()
        {
            DefaultRation = new RationItem { ID = 0, Name = "默认", FeeType = "建筑工程", PayTaxMode = "一般计税" };
            Rations = new SortedDictionary<string, List<RationItem>> { { DefaultRation.FeeType, new List<RationItem> { DefaultRation } } };
        }

        public SortedDictionary<string, List<RationItem>> Rations { get; private set; }

        public RationItem DefaultRation { get; private set; }
    }

    /// <summary>项目类型 of a pricing file.</summary>
    public class RationItem
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string FeeType { get; set; }
        public string PayTaxMode { get; set; }
    }

    /// <summary>工程文件: the cost attributes kept with a project.</summary>
    public class DocumentProjectFile
    {
        /// <summary>费用属性的恢复数据; null until set.</summary>
        public XmlDocument IriRestoreCostAttribute { get; set; }
    }
}
