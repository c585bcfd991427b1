using System;
using System.Collections.Generic;
using System.Reflection;
using System.IO;
using System.Xml;
namespace RaldaZa.QD2013.PrjCalc
{
    public class PrjectRule
    {
        public const bool CDefIsCalcSq = true;
        public const bool CDefIsCalcKzj = true;

        private string _ProjectRuleFile;

        public int WS_ZHDJ {  get; set; }


        public int WS_GCL {  get; set; }

        public int WS_GCZJ {  get; set; }

        public int WS_XMHJ {  get; set; }

        public int WS_FYCXHJ { get; set; }


        public int WS_HLTOTAL {  get; set; }

        public int WS_HLHJ {  get; set; }

        public int WS_HLDJ {  get; set; }

        public int WS_HLSL {  get; set; }

        public int WS_ZHDJFYCXHJ { get; set; }

        public int WS_QTXMHJ { get; set; }

        public int WS_JGHSHJ { get; set; }

        public bool IsCalcSq { get; set; }

        public bool IsCalcKzj { get; set; }

        public bool IsCalcRgJc { get; set; }

        /// <summary>
        /// The enabled calculation rules of the project being calculated, in their order (filled by
        /// ProjectCalctor from the document's rules).
        /// </summary>
        public List<PrjectRuleItem> Rule { get; set; } = new List<PrjectRuleItem>();

        public void ReSetDefault()
        {

            WS_ZHDJ = 2;
            WS_GCL = 3;
            WS_GCZJ = 2;
            WS_XMHJ = 2;
            WS_FYCXHJ = 2;

            WS_HLTOTAL = 6;
            WS_HLHJ = 6;
            WS_HLDJ = 6;
            WS_HLSL = 6;
            WS_ZHDJFYCXHJ = 2;

            WS_QTXMHJ = 2;
            WS_JGHSHJ = 2;
            
            this.IsCalcSq = PrjectRule.CDefIsCalcSq;
            this.IsCalcKzj = PrjectRule.CDefIsCalcKzj;
            IsCalcRgJc = false;
        }
        /// <summary>
        /// A missing file, or a file without a PrjectRule root element, leaves every property at
        /// its current value, which after construction means the defaults.
        /// </summary>
        public void LoadSetFile(string pFile)
        {
            _ProjectRuleFile = pFile;
            if (!File.Exists(_ProjectRuleFile)) return;
            XmlDocument xdoc = new XmlDocument();
            xdoc.Load(_ProjectRuleFile);
            var ss = xdoc.SelectSingleNode("PrjectRule");
            if (ss == null) return;
            // Each public property is read from the child element with the same name. Properties
            // the file does not list keep their value.
            foreach (PropertyInfo item in this.GetType().GetProperties())
            {
                XmlNode xn = ss.SelectSingleNode(item.Name);
                if (xn != null)
                {
                    try
                    {
                        // A value that fails conversion, such as "abc" for an int property, is
                        // silently skipped, so that property keeps its previous value.
                        item.SetValue(this, Convert.ChangeType(xn.InnerText, item.PropertyType), null);
                    }
                    catch
                    {
                    }
                }
            }
       }

        public PrjectRule()
        {
            // Defaults are set first so that LoadSetFile only overrides what the file actually
            // contains.
            ReSetDefault();
        }

        /// <summary>
        /// The rule of the projects whose safety fee is adjusted by bill item (按清单调整): the safety-fee helper
        /// compares its calculator's rule with it.
        /// </summary>
        public static readonly PrjectRule BYQDDRULE = new PrjectRule();

        /// <summary>
        /// Recalculates the specified fees (指定费用) of a summary table after its rows are worked out.
        /// </summary>
        public ZdCalcProcessor ZdCalcProcessor { get; } = new ZdCalcProcessor();

        /// <summary>
        /// Whether the fee row is the enterprise's statutory fees (规费): its code is GF or its name holds 规费.
        /// </summary>
        public bool IsQyGf(RaldaZa.QD2013.Model.FyItem item)
        {
            if (item == null)
                return false;
            return string.Equals(item.BL, "GF", StringComparison.OrdinalIgnoreCase)
                || (item.Name != null && item.Name.Contains("规费"))
                || (item.MC != null && item.MC.Contains("规费"));
        }

        /// <summary>
        /// 措施项目费用小计合计: the rule holds no project, so it gives 0 and a fee row reading CSXMZJ keeps to
        /// its other value sources.
        /// </summary>
        public double CalcCSXMFYXJHJ()
        {
            return 0.0;
        }

        /// <summary>
        /// 其他项目费用小计合计: as CalcCSXMFYXJHJ, 0.
        /// </summary>
        public double CalcQTXMFYXJHJ()
        {
            return 0.0;
        }
    }

    /// <summary>
    /// Recalculates the specified fees (指定费用) of a summary table by its number. The program keeps no specified
    /// fees beside a table's rows, so there is nothing to recalculate.
    /// </summary>
    public class ZdCalcProcessor
    {
        /// <summary>
        /// The system's specified fees of the table.
        /// </summary>
        public void ReCalcSysZdFeiyong(int no)
        {
        }

        /// <summary>
        /// The specified fees set by parameters of the table.
        /// </summary>
        public void ReCalcParamZdFeiyong(int no)
        {
        }
    }
}
