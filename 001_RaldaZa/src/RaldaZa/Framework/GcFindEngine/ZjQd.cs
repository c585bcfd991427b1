namespace RaldaZa.Framework.GcFindEngine
{
    /// <summary>
    /// 分部分项清单
    /// </summary>
    public class ZjQd:ZjXm
    {
        /// <summary>
        /// 定额编号, 定额名称 and 定额单位 of the item's quota.
        /// </summary>
        public string DE_BH { get; set; }
        public string DE_NAME { get; set; }
        public string DE_PRICE_UNIT { get; set; }

        /// <summary>
        /// 特征编号 of the item's characteristics.
        /// </summary>
        public string TZ_BH { get; set; }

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
