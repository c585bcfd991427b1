namespace RaldaZa.QD2013.QdViewShare.基础数据导航.Forms
{
    /// <summary>
    /// Names of the settings that say which database a navigation view opens.
    /// </summary>
    public static class DBConfigKey
    {
        /// <summary>
        /// The folder of the assembly (装配体) material library chosen last.
        /// </summary>
        public const string DB_ZC_QD = "DB_ZC_QD";
    }
}
