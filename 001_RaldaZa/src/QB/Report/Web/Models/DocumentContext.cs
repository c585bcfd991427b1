/*
 * Defines plain serializable models for the report web layer. DocumentContext pairs two Document
 * instances, one per role, through read-write properties that store and return them unchanged.
 * ErrorViewModel works out from RequestId whether a request id should be shown. ReportEntity, in
 * the controllers namespace, bundles a report's name, view model and template file name.
 * CompareAmountViewModel and HomeViewModel hold no state or only a name.
 */
using System;

namespace QB.Report.Web.Models
{
    /// <summary>
    /// CompareAmountViewModel描述一个量价对比的模型
    /// </summary>
    [Serializable]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public partial class CompareAmountViewModel
    {
    }
    /// <summary>
    /// DocumentContext描述一个Document的上下文
    /// </summary>
    [Serializable]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public partial class DocumentContext
    {
        #region Fields

        /// <summary>
        /// Backing field for ZbDocument; it stays null until assigned.
        /// </summary>
        private QB.Model.Document _zb;

        /// <summary>
        /// Backing field for TbDocument; it also starts as null.
        /// </summary>
        private QB.Model.Document _tb;

        #endregion Fields

        #region Properties

        /// <summary>
        /// 当前使用的招标书Document
        /// </summary>
        public QB.Model.Document ZbDocument
        {
            get { return _zb; }
            set { _zb = value; }
        }

        /// <summary>
        /// 当前使用的投标书Document
        /// </summary>
        public QB.Model.Document TbDocument
        {
            get { return _tb; }
            set { _tb = value; }
        }

        #endregion Properties
    }
    /// <summary>
    /// ErrorViewModel描述一次错误输出
    /// </summary>
    [Serializable]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public partial class ErrorViewModel
    {
        public string RequestId { get; set; }
        /// <summary>
        /// True for any non-empty id. Both null and "" give false, so the id stays hidden until
        /// RequestId is set to some text.
        /// </summary>
        public bool ShowRequestId { get => !string.IsNullOrEmpty(RequestId); }
    }
    /// <summary>
    /// HomeViewModel描述主页
    /// </summary>
    [Serializable]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public partial class HomeViewModel
    {
        public string Name { get; set; }
    }
}
namespace QB.Report.Web.Controllers
{
    /// <summary>
    /// Marked serializable, but binary serialization of an instance also requires the object held
    /// in ViewModel to be serializable.
    /// </summary>
    [Serializable]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public class ReportEntity
    {
        #region Fields
        string _reportname;
        object _viewmodel;
        string _reporttemplatefilename;
        #endregion
        #region Properties
        /// <summary>
        /// 报表名
        /// </summary>
        public string Name
        {
            get
            {
                return _reportname;
            }
            set
            {
                _reportname = value;
            }
        }
        /// <summary>
        /// 报表模型
        /// </summary>
        public object ViewModel
        {
            get
            {
                return _viewmodel;
            }
            set
            {
                _viewmodel = value;
            }
        }
        /// <summary>
        /// 报表模板文件名
        /// </summary>
        public string ReportTemplateFileName
        {
            get
            {
                return _reporttemplatefilename;
            }
            set
            {
                _reporttemplatefilename = value;
            }
        }
        #endregion
        #region Constructors
        /// <summary>
        /// Leaves all three fields null, so callers fill them through the setters after
        /// construction.
        /// </summary>
        public ReportEntity()
        {
        }
        #endregion
    }
}
