namespace RaldaZa.QD2013.Model.工具类.预制构件
{
    /// <summary>
    /// 预制构件: a precast component of a category, with the standard bill its items take.
    /// </summary>
    public class PrecastComponent
    {
        public string Name { get; set; }

        public string Category { get; set; }

        /// <summary> The component's standard bill (code, name, unit). </summary>
        public XmItem QdItem { get; set; }
    }
}
