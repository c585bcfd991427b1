/*
 * Turns a bill item's feature text into named properties. It loads the listing property rows for
 * the item key, evaluates each row's expression with NCalc, and records every parameter name the
 * evaluation asks for in the dictionary it returns, paired with the feature text.
 */
using RaldaZa.QdParametric.NCalc;
using System;
using System.Collections.Generic;

namespace RaldaZa.QdParametric
{
    public class DefaultQdtzAnalyser: QdtzAnalyser
    {
        readonly IListingPropertyStore _listingProperties;
        readonly VarService _varService;

        public DefaultQdtzAnalyser(IListingPropertyStore listingProperties, VarService varService)
        {
            this._listingProperties = listingProperties;
            this._varService = varService;
        }
        protected override QdtzAnalyseResult InternalAnalyze(QdtzAnalyseContext context)
        {
            // Doubling single quotes keeps the key inside the SQL string literal, and a null key
            // gives an empty literal. Only rows with a non-empty QDBH are used.
            var sqlConditions = $"[QdybhKey]='{context.Qdybh?.Replace("'", "''")}' AND [QDBH]<>'' AND [QDBH] IS NOT NULL ";
            var data = this._listingProperties.Find(sqlConditions);

            
            var result = new Dictionary<string, string>();
            // One evaluator is reused for all rows. The handler below is attached once and writes
            // into result while each expression is evaluated.
            var expreEvaluator = new NCalc.Expression();

            expreEvaluator.EvaluateParameter += (name, args) =>
            {
                var output = 0D;

                // A feature text that reads as a number becomes every parameter's value and
                // nothing is recorded; e.g. qdtz "12" makes each parameter 12.0 and returns an
                // empty dictionary.
                if (Double.TryParse(context.Qdtz, out output))
                {
                    args.Result = output;
                }
                else
                {
                    var matched = false;

                    foreach (var item in data)
                    {
                        if (item.Name == name)
                        {
                            // Matched parameters also get qdtz as their value. Unmatched ones are
                            // recorded and get the same value.
                            result[name] = context.Qdtz;
                            args.Result = context.Qdtz;
                            matched = true;
                            break;
                        }
                    }


                    if (!matched)
                    {
                        result[name] = context.Qdtz;
                        args.Result = context.Qdtz;
                    }
                }
            };

            // Expressions are evaluated only so the parameter callback runs; their values are
            // discarded.
            foreach (var item in data)
            {
                expreEvaluator.Expression = item.Exp;

                expreEvaluator.Evaluate();
            }

            return QdtzAnalyseResult.Succeed(result);
        }
    }
}
