using System.IO.Compression;
using System.Windows.Forms;

using RaldaZa.QD2013.BaseService.UIService;
using RaldaZa.QD2013.XmConfiger;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;

using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.QdViewShare.ReplaceTemplet;


using BriviDor.OpenXml.Excel;
using BriviDor.Excel.Interface;
using RaldaZa.QD2013.Model.DataCenter;
using RaldaZa.QD2013.MoneyControler;
using RaldaZa.QD2013.BaseService.CommCacheCenter;

using System.ServiceModel;
using RaldaZa.QD2013.QdViewShare.XxjServiceReference;

using RaldaZa.QD2013.QdViewShare.业绩备案.Model;

namespace RaldaZa.QD2013.QdViewShare.业绩备案
{
    /// <summary>
    /// Abstract, so it cannot be created directly.
    /// </summary>
    public abstract class YJBAHelper
    {
    }
}
