/*
 * Holds a private name-to-filter dictionary that the constructor creates empty.
 */
using System.Collections.Generic;

namespace RaldaZa.QdParametric
{
    public class RationFilterProvider
    {
        readonly Dictionary<string, RationFilter> filters;

        public RationFilterProvider() {
            this.filters = new Dictionary<string, RationFilter>();
        }
    }
}
