using RaldaZa.QD2013.Common;
using RaldaZa.QD2013.Common.Common;
using RaldaZa.QD2013.Common.PriceFile.ConfigFile;
using RaldaZa.QD2013.QDBusiness.Data.InTypeId;
using DevExpress.XtraEditors;

namespace RaldaZa.QD2013.WorkSpace.Forms
{
    /// <summary>
    /// 文件路径辅助类
    /// </summary>
    public class PathHelper
    {
    }
}
