namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// One sheet of a document window's book, as the window shows it: the sheet's name and the row the
    /// user is on.
    /// </summary>
    public class WpBookItem
    {
        private readonly object _currentRowId;

        public WpBookItem(string worksheetName, object currentRowId)
        {
            WorksheetName = worksheetName;
            _currentRowId = currentRowId;
        }

        public string WorksheetName { get; private set; }

        public object GetCurrentRowId()
        {
            return _currentRowId;
        }
    }
}
