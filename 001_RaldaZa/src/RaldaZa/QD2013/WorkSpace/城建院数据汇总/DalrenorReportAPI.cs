/*
 * Holds the base address that the data-centre report API calls are built from, and inherits the
 * content-type constants.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Web;
namespace RaldaZa.QD2013.WorkSpace.城建院数据汇总 {
    /// <summary>
    /// 数据中心接口
    /// </summary>
    public class DalrenorReportAPI : BaseAPI {
        internal static string ApiUrl = "http://203.0.113.10:28242/WebReportAPI/api";
    }
}
