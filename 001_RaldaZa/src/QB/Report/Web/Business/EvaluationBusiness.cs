/*
 * Declares the state of an evaluation business class derived from EvaluationControllerBase: a
 * summary view model, a list of results and a map from bidder to integer. The public setter can
 * replace Results as a whole. The map is readonly and reachable only by derived types. The base
 * ViewModel property is overridden to return the summary view model.
 */
using QB.Core.Controllers;
using QB.Core.DataModels;
using QB.Core.Dto;
using QB.Fx;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.ServiceModel.Security;
using System.Windows.Forms;

namespace QB.Report.Web.Business
{
    /// <summary>
    /// EvaluationBusines描述质询过程
    /// </summary>
    [Serializable]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class EvaluationBusiness : EvaluationControllerBase
    {
        #region Fields

        private EvaluationSummaryViewModel _viewModel;
        List<EvaluationResult> _results;
        readonly Dictionary<QB.Model.Bidder, int> _resultdic;

        #endregion Fields
        #region Properties

        public List<EvaluationResult> Results { get => _results; set => _results = value; }
        protected Dictionary<QB.Model.Bidder, int> Resultdic => _resultdic;

        public override object ViewModel
        {
            get
            {
                return _viewModel;
            }
        }
        #endregion Properties
        #region Methods

        public void SetBreak(bool isbreak)
        {
        }

        #endregion Methods
    }
}
