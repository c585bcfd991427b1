namespace RaldaZa.QdParametric.NCalc
{
    /// <summary>
    /// 请求参数值的回调
    /// </summary>
    public delegate void EvaluateParameterHandler(string name, ParameterArgs args);

    /// <summary>
    /// 表达式文本。放在基类中，使 Expression 可以带有名为 Expression 的成员。
    /// </summary>
    public class ExpressionText
    {
        /// <summary>
        /// 获取或设置要计算的表达式
        /// </summary>
        public string Expression { get; set; }
    }

    /// <summary>
    /// 可重复使用的表达式计算器：设置 Expression 后调用 Evaluate，计算交给程序的 CalcEngine，
    /// 表达式中的未知名称通过 EvaluateParameter 取值。
    /// </summary>
    public class Expression : ExpressionText
    {
        private readonly global::CalcEngine.CalcEngine _engine = new global::CalcEngine.CalcEngine();

        /// <summary>
        /// 计算中遇到参数时触发
        /// </summary>
        public event EvaluateParameterHandler EvaluateParameter;

        public Expression()
        {
            _engine.NameResolver = name =>
            {
                var args = new ParameterArgs();
                if (this.EvaluateParameter != null)
                    this.EvaluateParameter(name, args);
                return args.Result;
            };
        }

        /// <summary>
        /// 计算当前表达式
        /// </summary>
        public object Evaluate()
        {
            return _engine.Evaluate(this.Expression);
        }
    }
}
