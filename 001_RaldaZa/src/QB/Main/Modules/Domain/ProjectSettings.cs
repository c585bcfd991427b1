/*
 * Holds a project's evaluation parameters on top of UserSettingsBase. SetDefaultValues fills the
 * decimals, the calculation template and the evaluation items; the evaluation template, the
 * worksheet unit and the steps get no default. Only the members marked DataMember are serialized,
 * so EvalTemplate and EvalSteam live only in memory. CreateEvaluationContext hands this object to
 * the report services.
 */
using QB.Fx.Applications.Services;
using QB.Model;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace QB.Main.Modules.Domain
{
    /// <summary>
    /// 评标参数
    /// </summary>
    [DataContract]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class ProjectSettings : UserSettingsBase
    {
        #region DataMember fields

        private int _calcDecimals;

        private CalcTemplate _calcTemplate;

        private ObservableCollection<EvalItem> _evalItems;

        private EvalTemplate _evalTemplate;

        #endregion

        #region DataMember properties
        [DataMember]
        public int CalcDecimals
        {
            get { return _calcDecimals; }
            set { _calcDecimals = value; }
        }

        [DataMember]
        public CalcTemplate CalcTemplate
        {
            get { return _calcTemplate; }
            set { _calcTemplate = value; }
        }

        [DataMember]
        public ObservableCollection<EvalItem> EvalItems
        {
            get { return _evalItems; }
            set { _evalItems = value; }
        }

        public EvalTemplate EvalTemplate
        {
            get { return _evalTemplate; }
            set { _evalTemplate = value; }
        }

        #endregion


        /// <summary>
        /// The fields are written directly, so a settings object given its defaults reports
        /// CalcDecimals as 2, while EvalTemplate keeps whatever it held before, which is null on a
        /// fresh object.
        /// </summary>
        protected override void SetDefaultValues()
        {
            this._calcDecimals = 2;
            this._calcTemplate = CalcTemplate.DefaultCalcTemplate();

            this._evalItems = Evaluators.GetEvalItems();
        }

        /// <summary>
        /// 工作表工程量单位: the unit name of the worksheets' amounts (元 or 万元).
        /// </summary>
        [DataMember]
        public string WorksheetQuantityUnit { get; set; }
        private System.Collections.Generic.List<EvalStep> _evalSteam;

        /// <summary>
        /// 评标步骤: the report's steps, each with the evaluation items it shows.
        /// </summary>
        public System.Collections.Generic.List<EvalStep> EvalSteam
        {
            // The list is created on first read, so the getter never returns null; assigning null
            // makes the next read start a fresh empty list.
            get { return _evalSteam ?? (_evalSteam = new System.Collections.Generic.List<EvalStep>()); }
            set { _evalSteam = value; }
        }

        /// <summary>
        /// The context the report services run under: these settings.
        /// </summary>
        public EvaluationContext CreateEvaluationContext()
        {
            // Each call makes a new context that refers to this same settings object, so later
            // changes to these settings show through it.
            return new EvaluationContext { Settings = this };
        }
    }
}
