namespace RaldaZa.UIControl
{
    /// <summary>
    /// Kinds the setting trees of the project-properties window (工程属性窗体) tell their rows by.
    /// </summary>
    public static class CxEnumType
    {
        /// <summary>
        /// The kind of a row of the unified, unit and bid setting trees; the number is the row's
        /// CostItemType.
        /// </summary>
        public enum CostItemManageType
        {
            ProjectFxzbTemplate = 1,
            TyZjconfig = 2,
            DwFtsyconfig = 3,
            DwAccuracyRule = 4,
            BhAccuracyRule = 5,
        }
    }
}
