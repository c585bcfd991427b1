// Stands in for CxXxjDbManager of the price-library assembly CxXxjDbLibrary, which no registry
// serves: it opens an information-price file and reads its information prices and machine-shift
// prices. Here the file is XML: a root holding <InfoPrice Bh Mc Ggxh Dw Price/> and
// <MachineSet Bh Mc Dw Price/> rows.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace CxXxjDbLibrary
{
    public class CxXxjDbManager
    {
        private XElement _root;

        public CxXxjDbManager(string filePath)
        {
            _root = XDocument.Load(filePath).Root;
        }

        public List<XxjPriceItem> GetInfoPriceList()
        {
            return Rows("InfoPrice");
        }

        public List<XxjPriceItem> GetMachineSetList()
        {
            return Rows("MachineSet");
        }

        public void Close()
        {
            _root = null;
        }

        private List<XxjPriceItem> Rows(string name)
        {
            return _root.Elements(name).Select(row => new XxjPriceItem
            {
                Bh = (string)row.Attribute("Bh"),
                Mc = (string)row.Attribute("Mc"),
                Ggxh = (string)row.Attribute("Ggxh"),
                Dw = (string)row.Attribute("Dw"),
                Price = row.Attribute("Price") == null ? 0 : double.Parse((string)row.Attribute("Price"), CultureInfo.InvariantCulture)
            }).ToList();
        }
    }

    /// <summary>
    /// One price of an information-price file: code, name, specification, unit, price.
    /// </summary>
    public class XxjPriceItem
    {
        public string Bh { get; set; }
        public string Mc { get; set; }
        public string Ggxh { get; set; }
        public string Dw { get; set; }
        public double Price { get; set; }
    }
}
