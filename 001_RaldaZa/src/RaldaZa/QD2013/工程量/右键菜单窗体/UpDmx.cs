namespace RaldaZa.QD2013.工程量.右键菜单窗体
{
    /// <summary>
    /// Puts a project's bill rows in order after a failed change: its closing rows, its D-code rows and their order.
    /// This model keeps no closing or D-code rows and orders the items by their lists, so there is nothing to adjust.
    /// </summary>
    public static class UpDmx
    {
        public static void Upgrade(EngModel model)
        {
        }

        /// <summary>
        /// The same for the measure (措施) items.
        /// </summary>
        public static void UpgradeCsxm(EngModel model)
        {
        }
    }
}
