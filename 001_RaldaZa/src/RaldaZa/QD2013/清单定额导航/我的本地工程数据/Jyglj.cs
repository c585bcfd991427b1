namespace RaldaZa.QD2013.清单定额导航.我的本地工程数据
{
    /// <summary>
    /// The program's service edition checks as the navigation panes ask them.
    /// </summary>
    public static class Jyglj
    {
        public static class 我的服务
        {
            /// <summary>
            /// Whether this copy runs as the group edition. The edition is part of the licence, which this
            /// build cannot confirm, so it never is.
            /// </summary>
            public static bool 是否是集团版本()
            {
                return false;
            }
        }
    }
}
