using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using QB.Core.Helpers;
using QB.Model;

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

        /// <summary>
        /// The formula service the figures are asked of.
        /// </summary>
        private readonly JzwContext _context;

        public GetJssHelper(JzwContext context)
        {
            _context = context;
        }

        /// <summary>
        /// 计算式金额 of a document: the formula (Item1, total less provisional sums and owner-supplied
        /// materials, as GerJss gives it) and its amount (Item2[0]) on the document's figures; the
        /// exchange file holds no provisional sums, so ZLJ and ZGJ count 0.
        /// </summary>
        public Tuple<string, List<decimal>> GetJssJEFormDoc(Document doc)
        {
            string msg;
            decimal total = doc.GetTotalPrice(out msg);
            string jss = GerJss(true, false, doc.JGCLF != 0);
            return new Tuple<string, List<decimal>>(jss, new List<decimal> { RepalceBL(0m, 0m, doc.JGCLF, total, doc.ZBKZJ, jss) });
        }

        /// <summary>
        /// 计算式金额 of each bidder's document, in the bidders' order (Item1 the first one's formula).
        /// </summary>
        public Tuple<string, List<decimal>> GetJssJEFormBidders(List<Bidder> bidders)
        {
            string jss = null;
            List<decimal> amounts = new List<decimal>();
            foreach (Bidder bidder in bidders)
            {
                Tuple<string, List<decimal>> one = GetJssJEFormDoc(bidder.Document);
                jss = jss ?? one.Item1;
                amounts.AddRange(one.Item2);
            }
            return new Tuple<string, List<decimal>>(jss, amounts);
        }

        /// <summary>
        /// The figure a part (投标报价, 招标限价, 投标中位价, ...) of the bidder's summary holds in the column,
        /// as the formula service gives it; where it gives none, the bid's own figures: 投标报价 its
        /// total, 招标限价 the file's control price, any other part 0.
        /// </summary>
        public string GetBidderPriceByBidderPartInfo(Bidder bidder, string partName, string column)
        {
            string value = _context == null ? null : _context.GetJson("BidderPartInfo", bidder.Name, partName, column);
            if (!string.IsNullOrEmpty(value))
            {
                return value;
            }
            string msg;
            switch (partName)
            {
                case "投标报价":
                    return bidder.Document.GetTotalPrice(out msg).ToString();
                case "招标限价":
                    return bidder.Document.ZBKZJ.ToString();
                default:
                    return "0";
            }
        }
    }
}
