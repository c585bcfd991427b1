using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using QB.Core.Helpers;

namespace QB.Core.Services
{
    [Serializable]
    [ComVisible(false)]
    public class GetJssHelper
    {
        /// <summary>
        /// Only four flag combinations, all with IsZGJ true, have a pattern; every other
        /// combination returns null.
        /// </summary>
        public string GerJss(bool IsZGJ, bool IsZlj, bool IsJGC)
        {
            if (IsZGJ == true && IsZlj == true && IsJGC == true)
            {
                return EvabPatternHelper.BzJss2;
            }
            else if (IsZGJ == true && IsZlj == false && IsJGC == false)
            {
                return EvabPatternHelper.BzJss3;
            }
            else if (IsZGJ == true && IsZlj == false && IsJGC == true)
            {
                return EvabPatternHelper.BzJss4;
            }
            else if (IsZGJ == true && IsZlj == true && IsJGC == false)
            {
                return EvabPatternHelper.BzJss5;
            }
            return null;
        }

        public decimal RepalceBL(decimal zlj, decimal zgj, decimal jgc, decimal tbzj, decimal zgkzj, string Jss)
        {
            // Plain text substitution, e.g. "ZLJ+ZGJ" with zlj 100 and zgj 20 becomes "100+20",
            // which evaluates to 120. Jss must not be null.
            string Jsz = Jss.Replace("ZLJ", zlj.ToString()).Replace("ZGJ", zgj.ToString()).Replace("JGC", jgc.ToString()).Replace("TBZJ", tbzj.ToString()).Replace("ZGKZJ", zgkzj.ToString());
            return decimal.Parse(EvaluationManager.Evaluate(Jsz).ToString());
        }

        private bool XmlValidationByXsd(string xmlFile, string xsdFile, string namespaceUrl, string type)
        {
            if (!System.IO.File.Exists(xmlFile))
            {
                return false;
            }
            XmlDocument doc = new XmlDocument();
            // A null resolver stops loading from fetching external DTDs or entities.
            doc.XmlResolver = null;
            doc.Load(xmlFile);

            XmlSchemaSet sc = new XmlSchemaSet();
            sc.Add(namespaceUrl, xsdFile);
            doc.Schemas = sc;
            StringBuilder sb = new StringBuilder();
            doc.Validate((x, y) =>
            {
                sb.Append(y.Message);
            });
            // Any message, warning or error, counts as failure.
            return sb.Length == 0;
        }
    }
}
