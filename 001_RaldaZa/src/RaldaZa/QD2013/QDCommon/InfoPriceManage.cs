/*
 * Holds one InfoPrice together with a name, as a partial class whose properties are plain get/set
 * with no checks.
 */
namespace RaldaZa.QD2013.QDCommon
{
    public partial class InfoPriceManage
    {
        /// <summary>
        /// 市场价格信息,如塑料编织袋输水管、钢管脚手架等
        /// 这些数据从工料库中读出来的塑料编写袋26.00,但是从市场价格库中读不到相应的记录
        /// </summary>
        private InfoPrice _info;
        public InfoPrice Info
        {
            get { return _info; }
            set { _info = value; }
        }
        private string _name;
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
    }
}
