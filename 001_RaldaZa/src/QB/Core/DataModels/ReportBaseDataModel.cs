using System;
using System.Drawing;

namespace QB.Core.DataModels
{
    /// <summary>
    /// A report cell of a comparison: where it is (Path, Left), what it shows (Text, Format) and
    /// its mark colour (CompareColors).
    /// </summary>
    [Serializable]
    public class ReportBaseDataModel
    {
        public string Id { get; set; }
        public string Path { get; set; }
        public string Left { get; set; }
        public string Text { get; set; }
        public string Format { get; set; }
        public string Value { get; set; }
        public string XH { get; set; }
        public bool IsQtfzc { get; set; }
        /// <summary>The cell this one is under (null at the top).</summary>
        public ReportBaseDataModel Parent { get; set; }
        public Color Color { get; set; } = CompareColors.ColorDefault;
        public bool IsQd { get; set; }
        public int KzjId { get; set; }
        public object Tag { get; set; }
        public ButtonModel ButtomDB { get; set; }
    }

    /// <summary>
    /// A report cell read from a document: a copy of another cell that can be marked (Color, Text).
    /// </summary>
    [Serializable]
    public class ReportLocalItem : ReportBaseDataModel
    {
        /// <summary>"0" when the cell's fee is not taken at a fixed rate.</summary>
        public string UserRate { get; set; }

        public ReportLocalItem()
        {
        }

        public ReportLocalItem(ReportBaseDataModel item)
        {
            Id = item.Id;
            Path = item.Path;
            Left = item.Left;
            Text = item.Text;
            Format = item.Format;
            Value = item.Value;
            XH = item.XH;
            IsQtfzc = item.IsQtfzc;
            Parent = item.Parent;
            Color = item.Color;
            IsQd = item.IsQd;
            KzjId = item.KzjId;
            Tag = item.Tag;
            ButtomDB = item.ButtomDB;
            UserRate = (item as ReportLocalItem)?.UserRate;
        }
    }

    /// <summary>A cell's link to the row it locates (path, position, name, id, number).</summary>
    [Serializable]
    public class ButtonModel
    {
        public string Path { get; set; }
        public string Position { get; set; }
        public string Id { get; set; }
        public string MC { get; set; }
        public string XH { get; set; }
        public string isQtjz { get; set; }
        public string SectionId { get; set; }
    }

    /// <summary>The marks of compared cells.</summary>
    public static class CompareColors
    {
        /// <summary>An unmarked cell.</summary>
        public static readonly Color ColorDefault = Color.Empty;
        /// <summary>A cell the other side lacks.</summary>
        public static readonly Color ColorNull = Color.Red;
        /// <summary>A cell whose value differs from the other side's.</summary>
        public static readonly Color ColorYellow = Color.Yellow;
    }
}
