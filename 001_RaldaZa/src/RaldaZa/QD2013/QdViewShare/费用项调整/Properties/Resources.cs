namespace RaldaZa.QD2013.QdViewShare.费用项调整.Properties
{
    /// <summary>
    /// The pictures of the fee adjustment form's buttons. No resource file holds them, so each is
    /// none and the buttons show their text only.
    /// </summary>
    internal static class Resources
    {
        internal static System.Drawing.Bitmap checklist_16x16 { get { return null; } }
        internal static System.Drawing.Bitmap clearchecklist_16x16 { get { return null; } }
        internal static System.Drawing.Bitmap importdata_16x16 { get { return null; } }
        internal static System.Drawing.Bitmap OK_16x16 { get { return null; } }
        internal static System.Drawing.Bitmap Cancel_16x16 { get { return null; } }
    }
}
