namespace RaldaZa.QD2013.QdViewShare.基础数据导航
{
    /// <summary>
    /// What the ration list hands back to its caller.
    /// </summary>
    public class ReturnArgs
    {
    }

    /// <summary>
    /// The values the navigation views share with the project they serve.
    /// </summary>
    public static class PublicGeneral
    {
        public static class QdThirdGeneral
        {
            /// <summary>
            /// What the ration list handed back last.
            /// </summary>
            public static ReturnArgs ReturnArgs { get; set; }
        }
    }

    /// <summary>
    /// The project, part and user the ration replacements are kept for.
    /// </summary>
    public static class QdThirdGeneral
    {
        public static string ProjectId { get; set; } = "";
        public static string ProjectPartId { get; set; } = "";
        public static string UserPartId { get; set; } = "";
    }

    /// <summary>
    /// The application's display switches.
    /// </summary>
    public static class XjhResources
    {
        public static class GlobalParas
        {
            public static class DemoGeneral
            {
                /// <summary>
                /// The ration lists show the farm-style (项目特征换算) columns.
                /// </summary>
                public static bool FarmStvle { get; set; }
            }
        }
    }
}
