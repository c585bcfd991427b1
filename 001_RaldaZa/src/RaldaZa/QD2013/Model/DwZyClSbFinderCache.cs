/*
 * Keeps one DwZyClSbFinder per Dwgc catalog, all built with the pay-tax mode given at
 * construction. GetFinder builds a catalog's finder on the first request, from the descendants of
 * its ZbItems, and returns that same instance afterwards, so the lookups the finder has built are
 * reused.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

using RaldaZa.QD2013.Model.材料;

namespace RaldaZa.QD2013.Model
{
    public class DwZyClSbFinderCache
    {
        private readonly IDictionary<Dwgc, DwZyClSbFinder> _cache;
        private readonly GcPayTaxMode _payTaxMode;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DwZyClSbFinderCache(GcPayTaxMode payTaxMode)
        {
            this._cache = new Dictionary<Dwgc, DwZyClSbFinder>();
            this._payTaxMode = payTaxMode;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IDictionary<Dwgc, DwZyClSbFinder> GetCaches()
        {
            // Returns the live dictionary: entries a caller adds or removes change what GetFinder
            // returns later.
            return this._cache;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DwZyClSbFinder GetFinder(Dwgc catalog)
        {
            if (this._cache.TryGetValue(catalog, out var preCache))
            {
                return preCache;
            }
            var cache = new DwZyClSbFinder(
                catalog.ZbItems.GetDescendantFirsts().Cast<DwZyClSbItem>(),
                this._payTaxMode);
            this._cache.Add(catalog, cache);
            return cache;
        }
    }
}
