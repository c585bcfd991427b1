/*
 * Supplies the list of adjustment-type radio buttons, built once on the first read of
 * GcTzRadioButtons. The list is parsed from the GcTzXml resource, with one button per Table1
 * element. If parsing throws or finds no Table1 elements, the fixed DefaultConfig table is used
 * instead. The _load flag makes the build run once per process, so later reads return the same
 * list.
 */
using System.Collections.Generic;
using RaldaZa.QD2013.QDCommon.Properties;
using System.Xml.Linq;
using System.Linq;
using System.ServiceModel.Configuration;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 工程调整类型配置选择
    /// </summary>
    public static class GcTzRaionButtonsConfig
    {
        private static List<GcTzRadioButton> _gcTzRadioButtons;

        public static List<GcTzRadioButton> GcTzRadioButtons
        {
            get
            {
                if (_gcTzRadioButtons == null) _gcTzRadioButtons = new List<GcTzRadioButton>();
                if (!_load)
                {
                    Load();
                }

                return _gcTzRadioButtons;
            }
        }

        private static void Load()
        {
            if (_load == false)
            {
                // Set before parsing so that a failed or empty parse is not retried on the next
                // access, and the defaults stand from then on.
                _load = true;
                int count = 0;
                try
                {
                    // 调整GcTzXml已经做了调整,直接以那边为准
                    XDocument xdoc = XDocument.Load(Resources.GcTzXml);

                    IEnumerable<XElement> table1 = from table in xdoc.Descendants("Table1")
                                                   select table;
                    _gcTzRadioButtons = (from xmlItm in table1
                            select new GcTzRadioButton
                            {
                                Idx = xmlItm.getXmlValueInt("Idx"),
                                Code = xmlItm.getXmlValue("Code"),
                                Dm = xmlItm.getXmlValue("Dm"),
                                Mc = xmlItm.getXmlValue("Name"),
                                Fx = xmlItm.getXmlValue("Fx"),
                                Dj = xmlItm.getXmlValue("Dj"),
                                Aj = xmlItm.getXmlValue("Aj"),
                                Fl = xmlItm.getXmlValue("Fl")
                            }).ToList();

                    count = _gcTzRadioButtons.Count;
                }
                catch
                {
                }
                // Still 0 when the XML failed to load or parse, or when it held no Table1
                // elements; any exception was swallowed above.
                if (count == 0)
                {
                    _gcTzRadioButtons = GetDefaultButtons();
                }
            }
        }

        private static List<GcTzRadioButton> GetDefaultButtons()
        {
            int count = 0;
            // Default buttons get only Dm (the key letter) and Mc (the text), and their other
            // fields stay unset. Idx counts up from 0 in the order the dictionary enumerates, so
            // its fourteen entries get Idx 0 to 13.
            _gcTzRadioButtons = DefaultConfig.Select((button) => new GcTzRadioButton
            {
                Dm = button.Key,
                Mc = button.Value,
                Idx = count++
            }).ToList();
            return _gcTzRadioButtons;
        }

        /// <summary>
        /// Fallback table of fourteen entries keyed by a one-letter code, read only when the
        /// resource yields no buttons.
        /// </summary>
        private static readonly Dictionary<string,string> DefaultConfig = new Dictionary<string, string>()
        {
            {"A","不计价"},
            {"B","停窝工"},
            {"C","停水、停电、场内外运输道路阻断时间"},
            {"D","消防费、防疫防疫措施费"},
            {"E","超高施工增加费"},
            {"F","构件运输和安装"},
            {"G","混凝土试块试压"},
            {"H","材料代用"},
            {"J","工程超高供暖"},
            {"K","甲供材保管费及合理损耗费用变更"},
            {"L","材料差价"},
            {"M","子目换算"},
            {"Y","计价方法"},
            {"Z","其他"},
        };

        private static bool _load = false;
    }
}
