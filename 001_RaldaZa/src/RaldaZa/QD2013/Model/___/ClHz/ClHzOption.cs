namespace RaldaZa.QD2013.Model.工具类.ClHz
{
    /// <summary>
    /// Option set for one material summary. Every flag defaults to false and Filter to null rather
    /// than empty, so code reading Filter has to allow for null.
    /// </summary>
    public class ClHzOption
    {
        #region 属性
        public bool IsOnlyJjcl
        {
            get { return _isOnlyJjcl; }
            set { _isOnlyJjcl = value; }
        }

        public bool IsOnlyFxtc
        {
            get { return _isOnlyFxtc; }
            set { _isOnlyFxtc = value; }
        }

        public bool IsReadHlSqInfo
        {
            get { return _isReadHlSqInfo; }
            set { _isReadHlSqInfo = value; }
        }

        public bool IsReadHlKzjInfo
        {
            get { return _isReadHlKzjInfo; }
            set { _isReadHlKzjInfo = value; }
        }


        public bool IsSkipZero
        {
            get { return _isSkipZero; }
            set { _isSkipZero = value; }
        }

        public bool IsSkipSynGcCl
        {
            get { return _isSkipSynGcCl; }
            set { _isSkipSynGcCl = value; }
        }


        public string Filter
        {
            get { return _filter; }
            set { _filter = value; }
        }
        #endregion

        #region 字段
        /// <summary>
        /// These two are properties although they sit in the field region; like the rest they only
        /// wrap a private field with no checks.
        /// </summary>
        public bool IsClearAndSaveHzExtInfo
        {
            get { return _isClearAndSaveHzExtInfo; }
            set { _isClearAndSaveHzExtInfo = value; }
        }
        
        public bool IsSkipJxZx
        {
            get { return _isSkipJxZx; }
            set { _isSkipJxZx = value; }
        }
        private string _filter;
        private bool _isOnlyJjcl;
        private bool _isReadHlKzjInfo;
        private bool _isReadHlSqInfo;
        private bool _isSkipZero;
        private bool _isOnlyFxtc;
        private bool _isClearAndSaveHzExtInfo;
        private bool _isSkipJxZx;
        private bool _isSkipSynGcCl;
        #endregion

        // Plain values the callers read and write; each keeps the value last set.
        public string CXJSXE { get; set; }
        public string FLFL { get; set; }
        public string GLJMSL { get; set; }
        public bool GLJTJ { get; set; }
        public string MRSL { get; set; }
        public string MRYSJJ { get; set; }
        public string PGJJ { get; set; }
        public string PGJJLB { get; set; }
        public string RGFMLX { get; set; }
        public string RMZRR { get; set; }
        public string SLDQ { get; set; }
        public string SSZC { get; set; }
        public string TJTMBF { get; set; }
        public string YJFL { get; set; }
        public string YJMX { get; set; }
        public string YJMXDWSFCJ { get; set; }
        public string YJRGF { get; set; }
        public string YJXZ { get; set; }
        public string YJYZ { get; set; }
        public bool YZGJ { get; set; }
    }
}
