namespace RaldaZa.QD2013.装材汇总
{
    /// <summary>
    /// The project's 装材汇总 (its title and id) and the settings the navigation views keep.
    /// </summary>
    public class JAProjectInfo
    {
        public JAField JAZCHZ { get; } = new JAField { FieldTitle = "装材汇总", IID = "ZCHZ" };

        public FormPropertyConfig FormPropertyConfig { get; } = new FormPropertyConfig();
    }
}
