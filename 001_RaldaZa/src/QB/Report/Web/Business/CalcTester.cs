/*
 * Declares the state of a calculation business object, a reference wrapper tied to it, and shared
 * calculation options. CalcBusiness keeps its engine, document root, options and items in readonly
 * fields, so they are fixed once construction finishes, while DataContext can be swapped at any
 * time. CalcOptions exposes a static Default instance, which its static constructor creates.
 */
using QB.Core.Services;
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace QB.Report.Web.Business
{
    [Serializable]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class CalcBusiness
    {
        #region Fields
        readonly ZDKZJCalcEngine ce;
        readonly QB.Model.DocumentRoot _root;
        readonly CalcOptions _calcOptions;
        /// <summary>
        /// The only mutable field of CalcBusiness; DataContext replaces it without any check.
        /// </summary>
        object _datacontext;
        readonly IEnumerable<QB.Main.Modules.Domain.CalcItem> _calcitems;
        #endregion
        #region Properties
        public object DataContext { get => _datacontext; set => _datacontext = value; }
        public IEnumerable<QB.Main.Modules.Domain.CalcItem> CalcItems => _calcitems;
        #endregion
    }
    [Serializable]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class CalcItemReference : QB.Fx.CalcEngine.IValueObject
    {
        #region Fields
        readonly CalcBusiness ctrl;
        readonly QB.Main.Modules.Domain.CalcItem item;
        bool _evaluating;
        #endregion
    }
    [Serializable]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class CalcOptions
    {
        /// <summary>
        /// Public and not readonly, so any caller can replace the shared default after the static
        /// constructor has set it.
        /// </summary>
        public static CalcOptions Default;
        #region Fields
        int _zdkzjdecimals;

        #endregion
        #region Properties
        /// <summary>
        /// 总价文件小数位设置
        /// </summary>
        public int ZdkzjDecimals { get => _zdkzjdecimals; set => _zdkzjdecimals = value; }
        #endregion
        #region Constructors
        static CalcOptions() { Default = new CalcOptions(); }
        #endregion
    }
}
