using DevExpress.Spreadsheet;
using QB.Model;
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Worksheet = DevExpress.Spreadsheet.Worksheet;

namespace QB.Core.Helpers
{
    public static class WorkbookExtensions
    {
        /// <summary>
        /// The workbook's sheet of that name, added when it has none; a sheet name holds at most 31
        /// characters and none of \ / ? * [ ] :, so a longer name is cut and those become _.
        /// </summary>
        public static Worksheet AddWorksheet(this IWorkbook workbook, string name)
        {
            name = new string((name ?? "").Select(c => "\\/?*[]:".IndexOf(c) >= 0 ? '_' : c).Take(31).ToArray());
            if (name.Length == 0)
                name = "Sheet1";
            return workbook.Worksheets[name] ?? workbook.Worksheets.Add(name);
        }

        /// <summary>
        /// The texts joined with the separator.
        /// </summary>
        public static string ToConcatString(this System.Collections.Generic.IEnumerable<string> texts, string separator)
        {
            return string.Join(separator, texts);
        }
    }

    /// <summary>
    /// 二维码验证: the certificate of an evaluation's data, the SHA-1 (hex) of the tender's and the
    /// bids' files in order (each file's name and content; a file not on disk counts by its name).
    /// </summary>
    public static class DataCertificate
    {
        public static string Calculate(DocumentRoot root)
        {
            using (SHA1 sha = SHA1.Create())
            using (MemoryStream data = new MemoryStream())
            {
                foreach (Document document in root.TBDocuments.Concat(root.ZBDocuments).Where(d => d != null))
                {
                    byte[] name = Encoding.UTF8.GetBytes(document.FileName ?? "");
                    data.Write(name, 0, name.Length);
                    if (!string.IsNullOrEmpty(document.FullFileName) && File.Exists(document.FullFileName))
                    {
                        byte[] content = File.ReadAllBytes(document.FullFileName);
                        data.Write(content, 0, content.Length);
                    }
                }
                return BitConverter.ToString(sha.ComputeHash(data.ToArray())).Replace("-", "");
            }
        }
    }
}

namespace QB.Core.Helpers
{
    /// <summary>
    /// 低价线: the price below which a bid is low, the 评标基准价 (rate) lowered by the floating
    /// percentage and taken at the low-price point's percentage; the mode and type only name it.
    /// </summary>
    public static class Normal
    {
        public static decimal CalcFloating(decimal rate, decimal floating, decimal lowPricePoint, LowMark mode, BiddingOption.LowerPriceType type)
        {
            return rate * (1 - floating / 100m) * lowPricePoint / 100m;
        }
    }

    /// <summary>
    /// The program's settings (appSettings of its configuration file).
    /// </summary>
    public static class AppSettingHelper
    {
        /// <summary>
        /// 单项复杂度: the allowance (a fraction) taken off the ratio limit for a complex project;
        /// appSettings SingleComplexity, 0 when unset or not a number.
        /// </summary>
        public static decimal GetSingleComplexity()
        {
            decimal value;
            string text = System.Configuration.ConfigurationManager.AppSettings["SingleComplexity"];
            return decimal.TryParse(text, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out value) ? value : 0m;
        }
    }
}
