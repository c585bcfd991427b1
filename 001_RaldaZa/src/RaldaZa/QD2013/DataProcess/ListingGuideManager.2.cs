/*
 * Keeps a per-instance listing string and static listing, ration and material data engines. The
 * static engines are shared by every ListingGuideManager, so replacing one affects all instances.
 */
using RaldaZa.Framework.Common.Log;
using RaldaZa.QD2013.DataCenter;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.QdEnum;

namespace RaldaZa.QD2013.DataProcess
{
    /// <summary>
    /// 因为导航代码变化不大，因此复用的程度很高，因此新建该类
    /// 导航类，该类有以下几个作用
    /// 1：改变控制清单的内容
    /// 2：改变工程造价、合同价、调整价、概算价的内容
    /// 3：增加对其它导航的支持
    /// </summary>
    public class ListingGuideManager
    {
        private readonly string _listing;

        private static ListingDataEngine _listingDataEngine;

        private static RationDataEngine _rationDataEngine;

        private static MaterialDataEngine _materialDataEngine;
    }
}
