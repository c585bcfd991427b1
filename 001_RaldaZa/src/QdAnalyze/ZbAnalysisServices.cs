using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;

namespace QdAnalyze
{
    /// <summary>
    /// Where a configuration of the index analysis is kept (DoSerConsole).
    /// </summary>
    public class DoSerProperty
    {
        /// <summary>The configuration's place under the program's configurations ("Configs/...").</summary>
        public string PathRoot { get; set; }
    }

    /// <summary>
    /// The program's configurations of the index analysis: a configuration named "Configs/&lt;folder&gt;/&lt;name&gt;" is
    /// the file SystemData/SystemConfig/&lt;folder&gt;/&lt;name&gt; beside the program, in its XML form (.xml).
    /// </summary>
    public class DoSerConsole
    {
        public static DoSerConsole Instance { get; } = new DoSerConsole();

        /// <summary>
        /// The file of the configuration.
        /// </summary>
        public string DoReplaceInZb(DoSerProperty property)
        {
            string relative = property.PathRoot.Replace('\\', '/');
            if (relative.StartsWith("Configs/"))
                relative = relative.Substring("Configs/".Length);
            relative = Path.ChangeExtension(relative, ".xml");
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SystemData", "SystemConfig", relative.Replace('/', Path.DirectorySeparatorChar));
        }
    }

    public static class DoSerExtensions
    {
        /// <summary>
        /// The object of the type read from the configuration file (made by its constructor taking the file).
        /// </summary>
        public static T MyToObject<T>(this string path)
        {
            return (T)Activator.CreateInstance(typeof(T), path);
        }
    }

    /// <summary>
    /// The index library (指标库) the analysis checks the project's parts against.
    /// </summary>
    public class QdConsole
    {
        /// <summary>The scheme (计算方案) the library works by: the comprehensive one.</summary>
        public string GsFa { get; set; } = QdConstVars._zonghe;

        /// <summary>
        /// Whether the library takes the element (企业指标库 has it): every part of a project counts.
        /// </summary>
        public bool Company_ZbfjrcgcGetByElement(Element element)
        {
            return element != null;
        }

        /// <summary>
        /// The project of table 208 (系数周期) the auto-child coefficients are worked out on: a new empty project.
        /// </summary>
        public GcCatalog GetCatalog_208_XSZQ()
        {
            return new Document();
        }

        /// <summary>The working-procedure consumption settings of the library: none.</summary>
        public IEnumerable<ClGxConfig> CurrentClGxConfigs
        {
            get { return new ClGxConfig[0]; }
        }
    }

    /// <summary>
    /// The workflow (工作流程) the environment items of a project may stand in.
    /// </summary>
    public class GzlcConsole
    {
        /// <summary>
        /// The environment items as the workflow gives them: each rewritten, then the action runs on them.
        /// </summary>
        public List<T> GetGzlcEnvItemList<T>(List<T> items, Action<T> rewrite, Action<List<T>> action)
        {
            foreach (var item in items)
                rewrite(item);
            action(items);
            return items;
        }
    }

    /// <summary>
    /// The sources the index analysis reads beside the project.
    /// </summary>
    public static class DataBaseSource
    {
        public static QdConsole QdConsole { get; } = new QdConsole();
        public static GzlcConsole GzlcConsole { get; } = new GzlcConsole();
    }

    /// <summary>A sub-item work a labour fee is taken from (GetFxRgfSourceFxje).</summary>
    public class FxRgfSource
    {
        public Fxgc Element { get; set; }
    }

    /// <summary>
    /// Rules of the index analysis.
    /// </summary>
    public static class ZbUtils
    {
        /// <summary>
        /// Whether the sub-item work holds general items (通用项目): its name says so.
        /// </summary>
        public static bool IsTyXMFx(Fxgc fxgc)
        {
            return fxgc != null && (fxgc.Name ?? "").Contains("通用");
        }

        /// <summary>
        /// The rate of a coefficient record: its value when set, else its formula's number; times the fee rate.
        /// </summary>
        public static double GetFeeRate(JzrwConfig conf, GcZbGongshiItem record, double feeRate)
        {
            if (record == null)
                return 0;
            double value = record.Value;
            if (value == 0)
                double.TryParse(record.GcStr, out value);
            return value * feeRate;
        }

        /// <summary>
        /// The sub-item works the labour fee of the work comes from: the work itself.
        /// </summary>
        public static IEnumerable<FxRgfSource> GetFxRgfSourceFxje(Fxgc fxgc, QdAnalze.Provider.IProvider provider)
        {
            return fxgc == null ? new FxRgfSource[0] : new[] { new FxRgfSource { Element = fxgc } };
        }

        /// <summary>
        /// The rate formula of the lines for the work's data: the formula given, else the data.
        /// </summary>
        public static string ConvToHLItemsRate(double data, string formula)
        {
            return string.IsNullOrWhiteSpace(formula) ? data.ToString() : formula;
        }
    }
}
