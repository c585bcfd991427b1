using QB.Core.EnumType;

namespace QB.Model
{
    /// <summary>
    /// A bill row of QB (XmItem) as the main-item export reads it.
    /// </summary>
    public interface IXmItem
    {
        ClType ClType { get; set; }
        string ZYBH { get; set; }
        string ZYDW { get; set; }
        decimal ZYSL { get; set; }
        decimal ZYDJ { get; set; }
        decimal ZYBFHJ { get; set; }
    }
}
