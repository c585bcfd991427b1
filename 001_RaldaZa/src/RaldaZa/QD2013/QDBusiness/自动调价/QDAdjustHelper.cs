namespace RaldaZa.QD2013.QDBusiness.自动调价
{
    /// <summary>
    /// The adjustment's settings its view items read.
    /// </summary>
    public static class QDAdjustHelper
    {
        /// <summary>
        /// Whether an item's 选择 (XZ) mark counts: the settings let the user pick the items.
        /// </summary>
        public static bool IsXzInConfig = true;
    }
}
