namespace RaldaZa.QD2013.QDBusiness
{
    /// <summary>
    /// Names and values of the file-adjustment options (WjtzXm): the keys under which the
    /// program's configuration keeps them and the values they are compared with.
    /// </summary>
    public class MjzOption
    {
        /// <summary>
        /// Road and tunnel option: strict matching of the item parameters.
        /// </summary>
        public static class RoadTunnelOption
        {
            /// <summary>
            /// The option value that turns strict matching on (compared with
            /// Element.MjzOptionJson.RoadTunnelOptionQueDingType).
            /// </summary>
            public const string TresbQueDingType = "严格匹配";

            /// <summary>
            /// The mark in a parameter value that still has to be settled (以及开启严格匹配，遍历所有分项参数值包含括号（的).
            /// </summary>
            public const string TresbQueDingSymbol = "（";
        }

        /// <summary>
        /// Switch of the 2023 supplement file No. 25 (定额五), kept as JSON under FlagName.
        /// </summary>
        public class TxtSwithClss25
        {
            public const string FlagName = "TxtSwithClss25";

            public bool number25 { get; set; }
        }

        /// <summary>
        /// The tab mode chosen, kept under FlagName as the caption of a TabModeWhichEnum.
        /// </summary>
        public static class TabModeWhich
        {
            public const string FlagName = "TabModeWhich";
        }

        /// <summary>
        /// The tab modes, each with the caption it is kept and shown under.
        /// </summary>
        public sealed class TabModeWhichEnum
        {
            public static readonly TabModeWhichEnum RenGongFei = new TabModeWhichEnum("人工费");

            private TabModeWhichEnum(string dispCaption)
            {
                DispCaption = dispCaption;
            }

            public string DispCaption { get; }
        }
    }

    /// <summary>
    /// The program's definitions the file adjustments read (Define.MjzOption is MjzOption).
    /// </summary>
    public static class Define
    {
        public class MjzOption : QDBusiness.MjzOption
        {
        }

        /// <summary>
        /// The key of the main material summary (List&lt;ClHzItem&gt;) in a document's cache.
        /// </summary>
        public const string CACHE_ZYCLHZLIST = "CACHE_ZYCLHZLIST";
    }
}
