/*
 * Plain data types for a project-section comparison: each Gcregion node holds its values as
 * strings, links to a GcCatalog and nests child nodes in Childrens while also carrying ID and
 * Parent_ID strings. Three lists of CompareZbList attach comparison entries to a node. NodeName
 * pairs a path string with a catalog node, and an options class carries settings for an Excel
 * export. None of these types has logic, so all parsing, validation and filling is left to the
 * code that uses them.
 */
using System.Collections.Generic;

namespace RaldaZa.QD2013.Model.Analyze
{
    /// <summary>
    /// 工程区间
    /// </summary>
    public class Gcregion
    {
        public string Xmnr { get; set; }

        public string Dw { get; set; }

        public string Gcl { get; set; }

        public string Lzb { get; set; }

        public string Je { get; set; }

        public string TzxsJe { get; set; }

        public string Pmzb { get; set; }

        /// <summary>
        /// 层级目录
        /// </summary>
        public GcCatalog catalog { get; set; }

        public string Jskj { get; set; }

        public string Jskjz { get; set; }

        public string Zzzjbl { get; set; }

        /// <summary>
        /// The bounds are strings with no check that a minimum is below its maximum, so any
        /// comparison needs parsing first.
        /// </summary>
        public string LMinValue { get; set; }

        public string LMaxValue { get; set; }
        public string JMinValue { get; set; }
        public string JMaxValue { get; set; }

        public string ID { get; set; }
        public string Parent_ID { get; set; }
        /// <summary>
        /// 表格变量：DQDEMO_OBJ_0001_DQ
        /// </summary>
        public string Var { get; set; }

        public string Level { get; set; }
        /// <summary>
        /// 是否显示
        /// </summary>
        public bool IsShow { get; set; }
        /// <summary>
        /// Nothing initializes this list, so it is null until assigned; walking the tree must
        /// handle a null as a leaf.
        /// </summary>
        public List<Gcregion> Childrens { get; set; }

        public long Ident { get; set; }

        /// <summary>
        /// These three are public fields, not properties, so code that reflects only over
        /// properties will not see them; each starts as null.
        /// </summary>
        public List<CompareZbList> CompareList;
        public List<CompareZbList> CompareXmList;
        public List<CompareZbList> CompareClList;
    }


    /// <summary>
    /// 工程对比指标
    /// </summary>
    public class CompareZbList
    {
        public string FiledName { get; set; }

        public string Value { get; set; }

        /// <summary>
        /// The up and down flags are set independently, and nothing here stops both being true.
        /// </summary>
        public bool IsChangeColorUp { get; set; }

        public bool IsChangeColorDown { get; set; }

        /// <summary>
        /// 以前省市的数据计算，可以忽略
        /// </summary>	
        public GcCatalog gcCatalog { get; set; }

        /// <summary>
        /// Je is a double here, unlike the string Je on Gcregion.
        /// </summary>
        public double Je { get; set; }
    }

    public class NodeName
    {
        public string NodePth { get; set; }

        public GcCatalog Node { get; set; }
    }


    /// <summary>
    /// 指标对比导出Excel参数
    /// </summary>
    public class ZbCompareFxExportOption
    {
        /// <summary>
        /// 存储路径
        /// </summary>
        public string SavePath { get; set; }

        /// <summary>
        /// 文件名
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// 是否导出《总表》与《综合单价表》
        /// </summary>
        public bool IsExportGCWJ { get; set; }
        /// <summary>
        /// 是否导出《指标分析比较表》
        /// </summary>
        public bool IsExportZbExcel { get; set; }

        /// <summary>
        /// 要导出得取费文件，只有导出单位工程时才使用，总控工程时可为null。
        /// </summary>
        public IEnumerable<string> ExportCatalogs { get; set; }
    }
}
