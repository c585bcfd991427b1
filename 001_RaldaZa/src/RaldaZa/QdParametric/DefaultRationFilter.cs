/*
 * Chooses a ration by rule. Filter first puts the item's properties into the rule store's shared
 * parser. InternalFilter then loads the rules for the item key and the optional work content,
 * evaluates each rule with NCalc, and returns the first rule that yields true, paired with the
 * first given ration. When no rule yields true it returns null.
 */
using RaldaZa.QdParametric.NCalc;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace RaldaZa.QdParametric
{
    public class DefaultRationFilter : RationFilter {
        readonly IRationRuleStore _store;

        public DefaultRationFilter(IRationRuleStore store) {
            this._store = store;
        }
        
        public override RationFilterResult Filter(
            string qdybh, string wc, IDictionary<string, string> props, IEnumerable<Ration> rations) {
            // These parameters stay on the store's parser until a match clears them.
            foreach (var prop in props) {
                this._store.Parser.SetParameter(prop.Key, prop.Value);
            }

            return this.InternalFilter(qdybh, wc, props, rations, 0);
        }

        RationFilterResult InternalFilter(
            string qdybh, string wc, IDictionary<string, string> props, IEnumerable<Ration> rations, int lvl) {
            var sqlConditions = $"[QdybhKey]='{qdybh?.Replace("'", "''")}'";

            // A null or empty wc leaves the work content out of the lookup.
            if (!String.IsNullOrEmpty(wc)) {
                sqlConditions += $" AND [WC]='{wc.Replace("'", "''")}'";
            }

            var data = this._store.Find(sqlConditions);
            var elements = new List<RationFilterResult>();
            var expreEvaluator = new NCalc.Expression();

            expreEvaluator.EvaluateParameter += (name, args) => {
                
                var output = 0D;

                // A parameter name that is itself a number evaluates to that number. Any other
                // name is read from props, and a name missing from the dictionary throws
                // KeyNotFoundException.
                if (Double.TryParse(name, out output)) {
                    args.Result = output;
                }
                else {
                    args.Result = props[name];
                }
            };

            foreach (var item in data) {
                expreEvaluator.Expression = item.Content;
               var resultObj= expreEvaluator.Evaluate();
                var result = RustValue.FromObject(resultObj);
                
                // Results that are not booleans are skipped, and so are false ones.
                if (result.Type == RustValueType.Bool) {
                    if (result.AsBool() == true)
                    {
                        // The ration is always the first of rations, or null when there are none,
                        // whichever rule matched.
                        elements.Add(new RationFilterResult()
                        {
                            Rule = item.Content,
                            Ration = rations.FirstOrDefault(),
                        });
                    }
                }
                
            }
            // Rules are taken in the order the store returns them, so the earliest true rule wins.
            if (elements.Any()) {
                this._store.Parser.ClearPraramter();
                return elements.FirstOrDefault();
            }
            return null;
        }
    }
}
