namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 数据计算接口操作方式
    /// </summary>
    public enum InvokeDataActionKind
    {
        /// <summary>
        /// Auto = 0 is the default kind.
        /// </summary>
        Auto = 0,
        Add = 1,
        Repalce = 2,
        /// <summary>
        /// The kinds its callers name besides these: an update of existing data, data taken from
        /// a grid, and the kinds of the navigation trees (listing, none, no listing).
        /// </summary>
        Update = 3,
        FromDataGrid = 4,
        Qd = 5,
        None = 6,
        NOEQD = 7,
    }
}
