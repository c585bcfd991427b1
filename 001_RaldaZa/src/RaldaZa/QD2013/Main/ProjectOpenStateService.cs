namespace RaldaZa.QD2013.Main
{
    /// <summary>
    /// Whether a project is being opened: begun before its form is shown, ended when the main window
    /// is shown. Opens may nest.
    /// </summary>
    public class ProjectOpenStateService
    {
        public static readonly ProjectOpenStateService Instance = new ProjectOpenStateService();

        private int _openCount;

        public bool IsOpening
        {
            get { return this._openCount > 0; }
        }

        public void BeginOpenstate()
        {
            this._openCount++;
        }

        public void EndOpenstate()
        {
            if (this._openCount > 0)
            {
                this._openCount--;
            }
        }
    }
}
