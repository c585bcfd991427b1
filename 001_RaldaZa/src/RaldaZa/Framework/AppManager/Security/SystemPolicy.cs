namespace RaldaZa.Framework.AppManager.Security
{
    /// <summary>
    /// The protection rules in force, chosen by AppStart.Init from the version and the licence.
    /// </summary>
    public static class SystemPolicy
    {
        public static ProtectPriciple PolicyObject { get; set; }
    }
}
