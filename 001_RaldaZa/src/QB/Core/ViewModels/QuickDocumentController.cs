namespace QB.Core.ViewModels
{
    /// <summary>
    /// The quick documents opened beside a list: the active one (null when none is open).
    /// </summary>
    public class QuickDocumentController
    {
        public object ActiveDocument { get; set; }
    }
}
