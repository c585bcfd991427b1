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
    }
    
}
