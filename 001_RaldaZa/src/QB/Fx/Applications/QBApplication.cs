namespace QB.Fx.Applications
{
    /// <summary>
    /// QB's application-wide state: the item selected last in any of its lists, so that other parts
    /// (details, locating) read the same item.
    /// </summary>
    public sealed class QBApplication
    {
        private static readonly QBApplication _instance = new QBApplication();

        private QBApplication()
        {
        }

        public static QBApplication Instance
        {
            get { return _instance; }
        }

        public object SelectedItem { get; set; }

        private string _fileName;

        /// <summary>
        /// The file name of the project being made or opened.
        /// </summary>
        public string GetFileName()
        {
            return _fileName;
        }

        public void SetFileName(string fileName)
        {
            _fileName = fileName;
        }
    }
}
