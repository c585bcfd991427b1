using System.Collections.Generic;

namespace RaldaZa.QD2013.Model.工具类.ClHz
{
    public partial class ClHzHelper
    {
        /// <summary>
        /// Sets up the state the summary shares and keeps: the correspondence dictionary shared by all
        /// helpers (made once) and this helper's statistics.
        /// </summary>
        private void LoadConfig()
        {
            if (HzCorrespondDic == null)
                HzCorrespondDic = new Dictionary<XmItem, HLList>();
            if (_clHzStatistics == null)
                _clHzStatistics = new ClHzStatistics();
        }
    }
}
