namespace RaldaZa.QD2013.WorkSpace.Forms
{
    /// <summary>
    /// The names the windows are shown under, by window id: this program keeps no table of other names, so a window is
    /// shown under its id.
    /// </summary>
    public class AuthModel2
    {
        private static readonly AuthModel2 _instance = new AuthModel2();

        public static AuthModel2 Instance
        {
            get { return _instance; }
        }

        public string GetDisplayNameByWndID(string wndId)
        {
            return wndId;
        }
    }
}
