using System.Globalization;
using System.Linq;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.MeasuresFee
{
    /// <summary>
    /// The unified fee amounts (统一费) of a project's unit projects, read from the fee items of the catalog with
    /// the given Id: 安全文明施工费 (AQWMSGF), 措施费 (KCSF) and 特殊项目费 (TYTSXMF), each as a number text ("0" without one).
    /// </summary>
    public class SfgcJsfDb
    {
        private readonly Document _document;

        public SfgcJsfDb(Document document)
        {
            _document = document;
        }

        public string GetAQWMSGFTYFByDWGC(string id)
        {
            return Amount(id, "AQWMSGF");
        }

        public string GetKCSFTYFByDWGC(string id)
        {
            return Amount(id, "KCSF");
        }

        public string GetTYTSXMFTYFByDWGC(string id)
        {
            return Amount(id, "TYTSXMF");
        }

        private string Amount(string id, string code)
        {
            CatalogDetail detail;
            double sum = 0;
            if (_document != null && id != null && _document.GcService.CatalogsDetail.TryGetValue(id, out detail) && detail.FyItems != null)
                sum = detail.FyItems.Where(u => string.Equals(u.BL, code, System.StringComparison.OrdinalIgnoreCase)).Sum(u => u.Katotal);
            return sum.ToString(CultureInfo.CurrentCulture);
        }
    }
}
