namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 换算操作
    /// </summary>
    public struct HlHsOpr
    {
        /// <summary>
        /// The default value of this struct has a null Exp.
        /// </summary>
        public HlHsLb HsLb;
        public string Exp;

        public HlHsOpr(HlHsLb hsLb, string exp)
        {
            HsLb = hsLb;
            Exp = exp;
        }
    }
}
