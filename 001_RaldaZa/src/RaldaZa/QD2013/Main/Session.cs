namespace RaldaZa.QD2013.Main
{
    /// <summary>
    /// The client's session: its data (the signed-in user, the window's settings) and the grids'
    /// font size.
    /// </summary>
    public static class Session
    {
        public static SessionDataProvider dataProvider = new SessionDataProvider();

        public static readonly GridUseFontManager GridUseFontManager = new GridUseFontManager();
    }
}
