/*
 * Keeps named feature analysers in a thread-safe dictionary. The constructor registers a
 * DefaultQdtzAnalyser as "default", and a lookup of an unknown name returns null.
 */
using System.Collections.Concurrent;

namespace RaldaZa.QdParametric {
    public class DefaultQdtzAnalyserProvider: IQdtzAnalyserProvider {

        readonly ConcurrentDictionary<string, QdtzAnalyser> _analysers;

        public DefaultQdtzAnalyserProvider(IListingPropertyStore listingProperties, 
            VarService varService) {
            this._analysers = new ConcurrentDictionary<string, QdtzAnalyser>();



            this.Register("default", new DefaultQdtzAnalyser(listingProperties, varService));
        }

        public QdtzAnalyser GetDefaultQdtzAnalyser() {
            return this.GetQdtzAnalyser("default");
        }

        public QdtzAnalyser GetQdtzAnalyser(string name) {
            this._analysers.TryGetValue(name, out var analyser);
            return analyser;
        }

        public void Register(string name, QdtzAnalyser analyser) {
            // TryAdd keeps the first analyser under a name, so registering the same name again is
            // ignored.
            this._analysers.TryAdd(name, analyser);
        }

        public void Clear() {
            // This also removes "default", after which GetDefaultQdtzAnalyser returns null.
            this._analysers.Clear(); 
        }
    }
}
