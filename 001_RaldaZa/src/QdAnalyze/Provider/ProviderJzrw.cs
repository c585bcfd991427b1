using System;
using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.Analyze;

namespace QdAnalze.Provider
{
    /// <summary>The value an index provider worked out.</summary>
    public class ProviderValue
    {
        public double Value { get; set; }
    }

    /// <summary>A change of a material kind whose coefficient follows (ProviderJzrw.ClcblCoefficientChanged).</summary>
    public class ClcblItem
    {
        public string OldMatFx { get; set; }
        public string MatFx { get; set; }
    }

    /// <summary>
    /// The index of one catalog of a project (QdAnalyze.ZbProjectHelper keeps one for each catalog).
    /// </summary>
    public interface IProvider : IDisposable
    {
        QdAnalzeHelper AnalzeHelper { get; set; }
        Document Document { get; set; }
        GcCatalog Catalog { get; set; }
        AnalzeConfig _Gsfa { get; set; }
        double FeeRate { get; }
        ProviderValue Provider { get; }
        void UpdateEnvItem(EnvItemList item);
        void ReadUserEnvItem(bool force);
        void UpdateDoc();
        void Analze();
        void ReAnalze();
    }

    /// <summary>
    /// The index of a catalog for the construction tasks (建设任务): the amount of the catalog's bill items
    /// (its analysis item's Je).
    /// </summary>
    public class ProviderJzrw : IProvider
    {
        public ProviderJzrw(GcCatalog catalog)
        {
            Catalog = catalog;
        }

        public QdAnalzeHelper AnalzeHelper { get; set; }
        public Document Document { get; set; }
        public GcCatalog Catalog { get; set; }
        public AnalzeConfig _Gsfa { get; set; }

        /// <summary>The fee rate the catalog's environment item applies (1 unless one does).</summary>
        public double FeeRate { get; private set; } = 1;

        public ProviderValue Provider { get; } = new ProviderValue();

        /// <summary>The project of the provider.</summary>
        public Document doc
        {
            get { return Document ?? (Catalog == null ? null : Catalog.GetDocument()); }
        }

        /// <summary>Called when a material kind's coefficient changes.</summary>
        public Action<ClcblItem> ClcblCoefficientChanged { get; set; }

        /// <summary>The coefficient record of the district class (table 4).</summary>
        public GcZbGongshiItem xsqdlot { get; set; }

        /// <summary>
        /// The environment item of the catalog: its fee rate applies.
        /// </summary>
        public void UpdateEnvItem(EnvItemList item)
        {
            if (item != null)
                FeeRate = item.ApplyFeeRate;
        }

        /// <summary>
        /// The project's environment items become the analysis's environment values (by their path).
        /// </summary>
        public void ReadUserEnvItem(bool force)
        {
            var project = doc;
            if (AnalzeHelper == null || project == null || project.EnvItemlist == null)
                return;
            foreach (var item in project.EnvItemlist.Where(e => e != null && !string.IsNullOrEmpty(e.Path)))
            {
                var value = AnalzeHelper.da.EtValue.FirstOrDefault(e => e.Path == item.Path);
                if (value == null)
                    AnalzeHelper.da.EtValue.Add(new EtValueItem { Path = item.Path, Value = item.TotalValue });
                else if (force)
                    value.Value = item.TotalValue;
            }
        }

        public void UpdateDoc()
        {
            if (Catalog != null && Catalog.GetDocument() != null)
                Document = Catalog.GetDocument();
        }

        /// <summary>
        /// The index of the catalog: the amount of its bill items, at the fee rate.
        /// </summary>
        public void Analze()
        {
            if (AnalzeHelper == null || Catalog == null)
                return;
            var item = AnalzeHelper.GetAnalzeItem(Catalog);
            Provider.Value = item == null ? 0 : item.Je * FeeRate;
        }

        public void ReAnalze()
        {
            Analze();
        }

        /// <summary>
        /// The catalog's elements of the kind.
        /// </summary>
        public List<Element> GetValues(ElementType type)
        {
            return Catalog == null ? new List<Element>() : Catalog.GetElementBy(type).ToList();
        }

        /// <summary>
        /// Counts the elements that cannot be estimated (无工时: no amount).
        /// </summary>
        public void VisitorWgzzgcs(ElementType type, List<Element> elements, out int count, bool casteLog = true)
        {
            count = elements.Count(e => e != null && e.GetJe() == 0);
        }

        /// <summary>
        /// Counts the elements estimated (with an amount).
        /// </summary>
        public void VisitorHgzzgcs(ElementType type, List<Element> elements, out int count, bool casteLog = true)
        {
            count = elements.Count(e => e != null && e.GetJe() != 0);
        }

        public void Dispose()
        {
            AnalzeHelper = null;
            Document = null;
        }
    }
}
