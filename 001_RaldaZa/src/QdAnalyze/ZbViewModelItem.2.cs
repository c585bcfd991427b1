using RaldaZa.QD2013.Model;

namespace QdAnalyze
{
    /// <summary>
    /// One grid or export row, built from a single element or a group. Setters write edits through
    /// to the underlying elements.
    /// </summary>
    public abstract class ZbViewModelItem
    {
        public abstract string BH { get; }
        public abstract string MC { get; }
        public abstract string DW { get; }
        public abstract string LB { get; }
        public abstract string GG { get; }
        public abstract string GSX { get; set; }
        public abstract double HJ { get; }
        public abstract double SL { get; }
        public abstract double DJ { get; }
        public abstract double SQDJ{ get; }
        public abstract string LJSD { get; set; }
        public abstract string Path { get; }
        public abstract string XMTZ { get; set; }
        public abstract double DWSL { get; set; }
        public abstract double TZXS { get; set; }
        public abstract bool IsAutoAdjustXs { get; set; }
        public abstract bool IsCustomAnalze { get; set; }
        public abstract string Color { get; set; }
        public abstract string DwColor { get; set; }
        public abstract string GclColor { get; set; }
        public abstract bool Verified { get; set; }
        public abstract string Gyfs { get; }
        public abstract bool IsJjcl { get; }
        public abstract bool IsYzgj { get; }
        public abstract bool Zycl { get; }
        public abstract bool IsJxtbzx { get; }

        public abstract bool IsBcp { get; }

        public abstract bool IsSPT { get; }

        /// <summary>
        /// Text used for export. The shown implementations ignore writes.
        /// </summary>
        public abstract string ExpTzxs { get; set; }


        public abstract double SHDJ { get; }
        /// <summary>
        /// In the shown implementations, SHDJ × SL / 100.
        /// </summary>
        public abstract double SHHJ { get; }

        /// <summary>The element the row stands for (the first of a group).</summary>
        public virtual Element SourceElement { get; set; }

        /// <summary>The elements of the row's group (none for a single element).</summary>
        public System.Collections.Generic.List<Element> ChildrenList { get; set; }

        /// <summary>设备编号: the row's number in its summary.</summary>
        public string Sbbh { get; set; }

        /// <summary>设备名称: the row's name in its summary.</summary>
        public string Sbmc { get; set; }

        /// <summary>The colour of the row in the table (#AARRGGBB).</summary>
        public string TabelColorCode { get; set; }

        /// <summary>The last column (0-based) of the row's columns the grid shows (编号, 名称, 单位, 数量: 3).</summary>
        public int Column { get; set; } = 3;
    }
}
