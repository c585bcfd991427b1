namespace RaldaZa.QD2013.材料汇总
{
    /// <summary>
    /// The settings of a price calculation: settingscsk the tax rate (%) it takes.
    /// </summary>
    public class zfjsCfg
    {
        public double settingscsk { get; set; }
    }
}
