using System;
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QdParametric
{
    /// <summary>
    /// 变量替换器
    /// </summary>
    public class VarService
    {
        private readonly IDictionary<string, string> _globalVars;
        /// <summary>
        /// Local variables start as null and stay so until a caller assigns Vars; the global
        /// dictionary is created once here and never replaced.
        /// </summary>
        private IDictionary<string, string> _vars;

        /// <summary>
        /// 构造函数
        /// </summary>
        public VarService()
        {
            _globalVars = new Dictionary<string, string>();
        }

        /// <summary>
        /// 全局变量字典
        /// </summary>
        public IDictionary<string, string> GlobalVars => _globalVars;

        /// <summary>
        /// 局部变量字典
        /// </summary>
        public IDictionary<string, string> Vars
        {
            get => _vars;
            set => _vars = value;
        }

        private readonly List<string> _log = new List<string>();

        /// <summary>
        /// 清单的特征项（变量）
        /// </summary>
        public IDictionary<string, string> Properties
        {
            get => _vars;
            set => _vars = value;
        }

        public List<HsRule> THsList { get; } = new List<HsRule>();

        public List<HsRule> DjHsList { get; } = new List<HsRule>();

        public List<HsRule> ZcHsList { get; } = new List<HsRule>();

        /// <summary>
        /// Clears the variables, the rules that held and the log.
        /// </summary>
        public void Reset()
        {
            _vars = new Dictionary<string, string>();
            THsList.Clear();
            DjHsList.Clear();
            ZcHsList.Clear();
            _log.Clear();
        }

        public void AddVar(string name, string value)
        {
            if (_vars == null)
                _vars = new Dictionary<string, string>();
            _vars[name] = value;
        }

        /// <summary>
        /// The 砼换算 rules whose condition holds go to THsList; false when a condition can't be
        /// evaluated.
        /// </summary>
        public bool ExecTHses(List<HsRule> rules)
        {
            return Exec(rules, THsList);
        }

        public bool ExecDjHses(List<HsRule> rules)
        {
            return Exec(rules, DjHsList);
        }

        /// <summary>
        /// The main-material rules whose condition holds go to ZcHsList; with a material list, a
        /// replacing rule counts only for a material in it.
        /// </summary>
        public bool ExecZcHses(List<HsRule> rules, List<Cl> zcList)
        {
            var used = zcList == null ? rules : rules.Where(x => string.IsNullOrEmpty(x.SrcClBh) || zcList.Any(cl => cl.ClBh == x.SrcClBh)).ToList();
            return Exec(used, ZcHsList);
        }

        /// <summary>
        /// The item's text and the log of the run.
        /// </summary>
        public void UpdateHsInfo(HsBase item)
        {
            item.HsInfo = item.Name + Environment.NewLine;
            item.HsLog = GetLog();
        }

        public string GetLog()
        {
            return string.Join(Environment.NewLine, _log);
        }

        private bool Exec(List<HsRule> rules, List<HsRule> held)
        {
            foreach (var rule in rules)
            {
                bool holds;
                try
                {
                    holds = Holds(rule.Content);
                }
                catch (Exception e)
                {
                    _log.Add(rule.Content + " : " + e.Message);
                    return false;
                }
                _log.Add((string.IsNullOrEmpty(rule.Content) ? "(无条件)" : rule.Content) + " : " + (holds ? "成立" : "不成立"));
                if (holds)
                    held.Add(rule);
            }
            return true;
        }

        /// <summary>
        /// An empty condition always holds; else the condition over the variables (a number for a
        /// value that reads as one, the text otherwise) must give true.
        /// </summary>
        private bool Holds(string condition)
        {
            if (string.IsNullOrWhiteSpace(condition))
                return true;
            var expression = new NCalc.Expression { Expression = condition };
            expression.EvaluateParameter += (name, args) =>
            {
                string value;
                if ((_vars != null && _vars.TryGetValue(name, out value)) || _globalVars.TryGetValue(name, out value))
                {
                    double number;
                    args.Result = double.TryParse(value, out number) ? (object)number : value;
                }
            };
            object result = expression.Evaluate();
            return result is bool && (bool)result;
        }
    }
}
