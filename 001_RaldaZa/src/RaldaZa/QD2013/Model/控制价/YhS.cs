namespace RaldaZa.QD2013.Model.控制价
{
    /// <summary>
    /// The kinds the control-price (控制价) fee settings use.
    /// </summary>
    public static class YhS
    {
        /// <summary>How a fee amount is spread over the bills.</summary>
        public enum YhDfffBl
        {
            清单注释,
            按金额比例,
        }

        /// <summary>Who set a fee amount last.</summary>
        public enum YhKzjDirty
        {
            自动,
            用户,
        }
    }

    /// <summary>The range a fee amount is worked out over.</summary>
    public enum YhcsJSFW
    {
        整个工程,
        分部,
    }

    /// <summary>The kind of base of a fee amount.</summary>
    public enum JZLX
    {
        无,
        金额,
    }
}
