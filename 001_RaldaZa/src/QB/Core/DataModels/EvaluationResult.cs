using System;
using System.Collections.Generic;
using System.Linq;
using QB.Core.Controllers;
using QB.Model;

namespace QB.Core.DataModels
{
    /// <summary>
    /// Collects the bidder results of one evaluation and builds keyed catalog lookups that line up
    /// items across bidders.
    /// </summary>
    [Serializable]
    public partial class EvaluationResult
    {
        private readonly IEvaluationController _evaluation;
        private readonly IList<BidderResult> _results;

        /// <summary>
        /// The controller is not checked here. Name reads it on every access, so a null controller
        /// fails there.
        /// </summary>
        public EvaluationResult(IEvaluationController evaluation)
        {
            this._evaluation = evaluation;
            this._results = new List<BidderResult>();
        }  

        public string Name
        {
            get { return this._evaluation.Name; }
        }

        public IEvaluationController Evaluation
        {
            get { return this._evaluation; }
        } 

        /// <summary>
        /// Exposed as IEnumerable; this class changes the list only through AddResult and Clear.
        /// </summary>
        public IEnumerable<BidderResult> Results
        {
            get { return this._results; }
        }

        public void AddResult(BidderResult result)
        {
            this._results.Add(result);
        }

        public void Clear()
        {
            this._results.Clear();
        }

        /// <summary>
        /// 是否合格: no bidder of the evaluated root is marked invalid (EvaluationControllerBase).
        /// </summary>
        public bool IsSuit { get; set; }

       
        /// <summary>
        /// A result that no evaluation has made yet (a report's, filled by its run).
        /// </summary>
        public EvaluationResult()
            : this(null)
        {
        }
    }
}
