namespace RaldaZa.QD2013.工程量.Forms
{
    /// <summary>
    /// Colours the forms share: Normal is an input box's back colour when its value is valid.
    /// </summary>
    public static class GlobalStaticObj
    {
        public static readonly System.Drawing.Color Normal = System.Drawing.SystemColors.Window;
    }
}
