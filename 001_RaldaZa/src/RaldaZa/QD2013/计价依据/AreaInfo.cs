/*
 * Carries a province and a city as two independent string properties over private fields; both
 * stay null until assigned, and nothing checks them.
 */
namespace RaldaZa.QD2013.计价依据
{
    public class AreaInfo
    {
        /// <summary>
        /// 省
        /// </summary>
        private string str省;
        /// <summary>
        /// 市
        /// </summary>
        private string str市;

        public string Province { set { str省 = value; } get { return str省; } }
        public string City { set { str市 = value; } get { return str市; } }
    }
}
