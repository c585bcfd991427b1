namespace RaldaZa.Framework.GcFindEngine
{
    /// <summary>
    /// 分部分项清单
    /// </summary>
    public class ZjQd:ZjXm
    {
        private DeGroup _deItems;
        /// <summary>
        /// 铜子项目
        /// </summary>
        public DeGroup DeItems
        {
            get { return _deItems; }
            set { _deItems = value; }
        }

        private TzGroup _tzItems;
        /// <summary>
        /// 特征项目
        /// </summary>
        public TzGroup TzItems 
        {
            get
            {
                return _tzItems;
            }
            set 
            {
                _tzItems = value; 
            }
        }
    }
}
