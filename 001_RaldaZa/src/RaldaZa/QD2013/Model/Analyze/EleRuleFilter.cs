namespace RaldaZa.QD2013.Model.Analyze
{
    /// <summary>
    /// Which elements an element rule (EleRule) takes: those of its analysis type whose code or name holds its
    /// expression (any, for a blank one).
    /// </summary>
    public class EleRuleFilter
    {
        private readonly EleRule _rule;

        public EleRuleFilter(EleRule rule)
        {
            _rule = rule;
        }

        public bool IsMatched(IAnalzeElement analzed)
        {
            var element = analzed as Element;
            if (element == null || ElementSqlHelper.GetAnalzeType(element) != _rule.Type)
                return false;
            if (string.IsNullOrWhiteSpace(_rule.Exp))
                return true;
            string exp = _rule.Exp.Trim();
            return (element.Code ?? "").Contains(exp) || (element.Name ?? "").Contains(exp);
        }
    }
}
