/*
 * Holds Content-Type header values for form-urlencoded and JSON request bodies, shared with
 * derived classes.
 */
using System.Web;

namespace RaldaZa.QD2013.WorkSpace.城建院数据汇总
{
    public class BaseAPI
    {
        /// <summary>
        /// 请求数据类型
        /// </summary>
        public const string ContentTypeURL = "application/x-www-form-urlencoded";

        public const string ContentTypeJSON = "application/json";
    }
}
