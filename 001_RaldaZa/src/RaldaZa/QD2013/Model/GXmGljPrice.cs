using System;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 项目工料机价格: the rates of an item's ten fee kinds (人工费 ... 独立费) as its combined unit-price
    /// table (XmItem.ZhdjFy) holds them, each with the formula it is taken on.
    /// </summary>
    public class GXmGljPrice
    {
        /// <summary>
        /// 费用序号: the ten fee kinds in the order the rates are kept.
        /// </summary>
        public enum E费用序号
        {
            人工费, 材料费, 设备费, 仪表, 管理费, 利润, 风险费用, 措施费, 税金, 独立费
        }

        private static readonly string[] formatNames =
        {
            "FORMATARTIFICIAL", "FORMATMATERIAL", "FORMATMDESIALER", "FORMATDESIAL", "FORMATMANAGE",
            "FORMATPROFIT", "FORMATRISK", "FORMATCONSTRUCT", "FORMATTAX", "FORMATCOMPANYMODULORATE"
        };

        private readonly string[] formulas = new string[10];

        public GXmGljPrice(XmItem item)
        {
            ModulusArr = new double[10];
            FyTable table = item.ZhdjFy;
            if (table == null)
                return;
            foreach (FyItem fy in table.Items)
            {
                E费用序号 index;
                if (fy.MC != null && Enum.TryParse(fy.MC, out index))
                {
                    ModulusArr[(int)index] = fy.FL;
                    formulas[(int)index] = fy.JSS;
                }
            }
        }

        /// <summary>
        /// The rates, by E费用序号.
        /// </summary>
        public double[] ModulusArr { get; private set; }

        /// <summary>
        /// The formula the rate of the kind is taken on (null when the table has no such row).
        /// </summary>
        public string GetGljFormula(E费用序号 index)
        {
            return formulas[(int)index];
        }

        /// <summary>
        /// The kind named by its fee name (人工费 ...) or by its formula element's name (FORMATARTIFICIAL ...).
        /// </summary>
        public static E费用序号 GStrNameToIndex(string name)
        {
            E费用序号 index;
            if (Enum.TryParse(name, out index))
                return index;
            return (E费用序号)Array.IndexOf(formatNames, name);
        }
    }

    /// <summary>
    /// 专业类别: the trade of an item; installation works (安装工程) take their labour figures from
    /// the item's installation part (XmItem.安装部件).
    /// </summary>
    public enum 专业类别
    {
        建筑工程,
        安装工程,
    }

    /// <summary>
    /// 工料机名称编码: the fee kinds the installation part keys its figures by.
    /// </summary>
    public enum H工料机名称CODE
    {
        人工费,
        材料费,
        机械费,
    }

    /// <summary>
    /// 安装部件: an item's installation figures (换算系数, 全价, 特性 and their formulas), by fee kind and field.
    /// </summary>
    public class XmAzbj
    {
        private readonly System.Collections.Generic.Dictionary<string, string> values = new System.Collections.Generic.Dictionary<string, string>();

        public void Set(string field, string kind, string value)
        {
            values[kind + "|" + field] = value;
        }

        /// <summary>
        /// The figure of the field for the kind; "" when none is set.
        /// </summary>
        public string Get(H工料机名称CODE code, string field)
        {
            return Get(field, code == H工料机名称CODE.人工费 ? "人工" : code.ToString());
        }

        public string Get(string field, string kind)
        {
            string value;
            return values.TryGetValue(kind + "|" + field, out value) ? value : "";
        }
    }
}
