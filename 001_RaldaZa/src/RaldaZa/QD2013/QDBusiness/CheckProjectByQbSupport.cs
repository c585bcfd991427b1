using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QDBusiness
{
    /// <summary>
    /// The bid check's calculation settings, shared by every window of the check.
    /// </summary>
    public static class FundamentalSetting
    {
        /// <summary>
        /// The engine the check's amounts are worked out with; "NativeEngine" rounds money to 2 digits.
        /// </summary>
        public static string targetCalcEngine = "NativeEngine";
    }

    /// <summary>
    /// An amount of the bid check (a price, a total), compared at the cent when rounded.
    /// </summary>
    public class FundamentalPrice
    {
        private readonly decimal value;

        public FundamentalPrice(decimal value)
        {
            this.value = value;
        }

        /// <summary>The amount a text holds (group separators allowed); 0 for a text that holds none.</summary>
        public FundamentalPrice(string text)
        {
            decimal.TryParse((text ?? "").Trim(), System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.CurrentCulture, out value);
        }

        public FundamentalPrice roundMoney()
        {
            return new FundamentalPrice(Math.Round(value, 2, MidpointRounding.AwayFromZero));
        }

        public bool isEquals(FundamentalPrice other)
        {
            return other != null && value == other.value;
        }

        /// <summary>The factor K as the native engine takes it: K to 4 digits.</summary>
        public static decimal alarmToNativeEngine_underConstructionFunction(double k)
        {
            return Math.Round((decimal)k, 4, MidpointRounding.AwayFromZero);
        }
    }
}

namespace RaldaZa.QD2013.QDBusiness.Fee
{
    public static class FeeCalculator
    {
        /// <summary>分部分项工程费: the sum of the document's bill items' totals.</summary>
        public static decimal calcLine_Fbfxf_fee(Document document)
        {
            return document == null ? 0m : (decimal)document.GetXmItems(false, true).Sum(x => x.HJ);
        }
    }
}

namespace RaldaZa.QD2013.QDBusiness.投标检测
{
    /// <summary>
    /// The look and the messages of the bid check's windows.
    /// </summary>
    public static class UICommonHelp
    {
        public static Color LabelForeColor = Color.FromArgb(45, 95, 160);

        /// <summary>自动换行: set, the source file's path is not checked.</summary>
        public static bool zdhxChecked;

        /// <summary>The wait panel is hidden, centred in the form, its label in the label colour.</summary>
        public static void ControlStyle(Panel waitPanel, Label waitLabel, Form form)
        {
            waitPanel.Visible = false;
            waitPanel.Location = new Point(Math.Max(0, (form.ClientSize.Width - waitPanel.Width) / 2), Math.Max(0, (form.ClientSize.Height - waitPanel.Height) / 2));
            waitLabel.ForeColor = LabelForeColor;
        }

        public static void ShowMsg(string text)
        {
            ShowMsg(text, "提示");
        }

        public static void ShowMsg(string text, string caption)
        {
            MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }

    /// <summary>
    /// The check's text files: read from the program's folder (a dotted resource name is also
    /// looked for as a folder path) and written where named.
    /// </summary>
    public class ClassReadFile
    {
        /// <summary>The file's text; with no such file, an empty description list (&lt;Init /&gt;).</summary>
        public void read_TempFile(string name, out string text)
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            int ext = name.LastIndexOf('.');
            string asFolders = ext > 0 ? name.Substring(0, ext).Replace('.', Path.DirectorySeparatorChar) + name.Substring(ext) : name;
            string found = new[] { name, Path.Combine(folder, name), Path.Combine(folder, asFolders) }.FirstOrDefault(File.Exists);
            text = found == null ? "<Init />" : File.ReadAllText(found);
        }

        /// <summary>Nothing is written without a path.</summary>
        public void write_TempFile(string path, string text)
        {
            if (!string.IsNullOrEmpty(path))
                File.WriteAllText(path, text);
        }
    }

    public static class XmlService
    {
        /// <summary>The settings as one element, each key a child holding its value.</summary>
        public static XElement SaveProjectSettingToXmlAsXElement(Dictionary<string, string> settings)
        {
            return new XElement("ProjectSetting", settings.Select(p => new XElement(p.Key, p.Value ?? "")));
        }
    }

    /// <summary>
    /// The tip a window's help picture shows.
    /// </summary>
    public static class SoftInformationHelp
    {
        public enum InfomationType
        {
            Introduction,
        }

        private static readonly ToolTip tip = new ToolTip();

        public static void Show(Control control, InfomationType type)
        {
            tip.Show("按清标规则检查当前工程：选择源造价文件，设置评审方式与幅度后开始检测，结果逐条列出。", control, 0, control.Height);
        }
    }

    /// <summary>
    /// The online data service of the check (the cloud copy of the project's tables); it gives no
    /// answer here, as the program's other cloud services, so each read gives no rows.
    /// </summary>
    public static class ApiManager
    {
        public static readonly Reader fxgcApi = new Reader();
        public static readonly Reader fbfxApi = new Reader();
        public static readonly Reader qdmxApi = new Reader();
        public static readonly Reader QdItemApi = new Reader();

        public class Reader
        {
            public IEnumerable<ApiRecord> ReadFxgccs(Document doc) { return Enumerable.Empty<ApiRecord>(); }
            public IEnumerable<Fbfx> ReadFbfxs(Document doc) { return Enumerable.Empty<Fbfx>(); }
            public IEnumerable<Qdmx> ReadQdmxs(Document doc) { return Enumerable.Empty<Qdmx>(); }
            public IEnumerable<FyItem> ReadQdFy(Document doc) { return Enumerable.Empty<FyItem>(); }
        }
    }

    /// <summary>A row of the online tables, placed by its floor, unit and single project.</summary>
    public class ApiRecord
    {
        public int louceng;
        public int danwei;
        public int danxiang;
    }

    /// <summary>A section row (分部分项) of the online tables.</summary>
    public class Fbfx : ApiRecord
    {
    }

    /// <summary>A line (清单明细) of the online tables.</summary>
    public class Qdmx : ApiRecord
    {
        public string lbmc = "";
        public string bjbsxm = "";
        public double? dj;
        public double hj;
        public double? jgclfbj;
    }
}
