/*
 * Declares a document operations class that keeps a parse service in a readonly field, and a
 * nested exception type that adds no members to Exception.
 */
using QB.Core.Services;
using System;

namespace QB.Report.Web.Business
{
    /// <summary>
    /// DocumentBusines描述了对document的操作
    /// </summary>
    [Serializable]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class DocumentBusiness
    {

        #region Fields

        readonly IParseService parseService;
        #endregion

        #region 获取券版本号
        public class DzVerException : Exception
        {
        }
        #endregion
    }
}
