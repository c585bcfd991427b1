namespace RaldaZa.QD2013.QdViewShare.基础数据导航
{
    /// <summary>
    /// The data a quick query hands on.
    /// </summary>
    public static class BriskQueryDataModule
    {
        /// <summary>
        /// A ration picked in the ration list as a bill line to call: its bill number, name, features, unit, usage
        /// and quantity.
        /// </summary>
        public class RationPerspectiveView
        {
            public int Id { get; set; }
            public string Qdmc { get; set; }
            public string Qdybh { get; set; }
            public string Qdgc { get; set; }
            public string Qdtz { get; set; }
            public string Qddw { get; set; }
            public string UserExpression { get; set; }
            public string SYSJ { get; set; }
            public double Qdgcl { get; set; }
        }
    }
}
