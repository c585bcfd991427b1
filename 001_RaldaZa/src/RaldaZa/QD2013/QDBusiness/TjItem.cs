namespace RaldaZa.QD2013.QDBusiness
{
    public class TjItem
    {
        #region 属性
        string vas;
        public string Name
        {
            get { return vas; }
            set { vas = value; }
        }
        string vat;
        public string DeBh
        {
            get { return vat; }
            set { vat = value; }
        }
        bool vau;
        public bool IsNotHzx
        {
            get { return vau; }
            set { vau = value; }
        }
        /// <summary>
        /// ExecHs multiplies the labour quantity by this value. A value of 0 zeroes the quantity
        /// and 1 leaves it unchanged.
        /// </summary>
        int vav;
        public int HsType
        {
            get { return vav; }
            set { vav = value; }
        }
        string vaw;
        public string EXP
        {
            get { return vaw; }
            set { vaw = value; }
        }
        #endregion
        public TjItem() { }
    }
}
