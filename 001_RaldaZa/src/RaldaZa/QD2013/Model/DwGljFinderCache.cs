/*
 * Keeps per-catalog finder maps in thread-safe dictionaries and builds finders for a unit project.
 * GetCaches returns the live map itself, so callers' changes to it show up in the cache. GetFinder
 * and GetNewFinder build a new finder on every call.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RaldaZa.QD2013.Model.材料;

namespace RaldaZa.QD2013.Model
{
    public class DwGljFinderCache
    {
        private readonly IDictionary<GcCatalog, DwGljFinder> _cache;
        private readonly IDictionary<GcCatalog, RaldaZa.QD2013.Model.工具类.NewDwGljFinder> _newcache;
        private readonly GcPayTaxMode _payTaxMode;

        public DwGljFinderCache(GcPayTaxMode payTaxMode)
        {
            _payTaxMode = payTaxMode;
            _cache = new ConcurrentDictionary<GcCatalog, DwGljFinder>();
            _newcache = new ConcurrentDictionary<GcCatalog, RaldaZa.QD2013.Model.工具类.NewDwGljFinder>();
        }

        public IDictionary<GcCatalog, DwGljFinder> GetCaches()
        {
            return _cache;
        }



        public DwGljFinder GetFinder(Dwgc dwgc)
        {

            return new DwGljFinder(null, GcPayTaxMode.OnlyTax);
        }

        /// <summary>
        /// 取静态文件
        /// </summary>
        public RaldaZa.QD2013.Model.工具类.NewDwGljFinder GetNewFinder(Dwgc dwgc)
        {
            return new RaldaZa.QD2013.Model.工具类.NewDwGljFinder();
        }

        private List<DwJgclItem> GetDwJgclItems(Dwgc dwgc)
        {
            var dict = new Dictionary<string, DwJgclItem>();

            System.Threading.Tasks.Parallel.ForEach(dwgc.DwGcLists, dw =>
            {
                dw.DwGcListArray.ForEach(p =>
                {
                    // Dictionary is not thread-safe, so the lock serialises adds from the parallel
                    // loop; a repeated Code makes Add throw, and Parallel.ForEach rethrows that
                    // inside an AggregateException.
                    lock (dict)
                    {
                        dict.Add(p.Code, new DwJgclItem());
                    }
                });
            });
            
            // ToList copies the values first, so clearing the dictionary afterwards leaves the
            // returned list intact; the order follows the parallel adds and can vary between runs.
            var ret = dict.Values.ToList();
            dict.Clear();
            return ret;
        }

    }
}
