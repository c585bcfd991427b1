/*
 * Declares the single Filter method that every ration filter implements.
 */
using System.Collections.Generic;

namespace RaldaZa.QdParametric
{
    public abstract class RationFilter
    {
        public abstract RationFilterResult Filter(string qdybh, string wc, IDictionary<string, string> props, IEnumerable<Ration> rations);
    }
}
