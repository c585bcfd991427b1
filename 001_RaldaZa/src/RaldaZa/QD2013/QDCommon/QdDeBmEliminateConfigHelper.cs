/*
 * Loads a QdDeBmEliminateConfig through the XmlAutoConfigHelper base, then indexes its items by
 * QDBM in a static dictionary that all instances share. Load must run before Dict holds any
 * entries, and each later Load replaces the index built by the one before.
 */
using System.Collections.Generic;

namespace RaldaZa.QD2013.QDCommon
{
    public class QdDeBmEliminateConfigHelper : XmlAutoConfigHelper<QdDeBmEliminateConfig>
    {
        private static Dictionary<string, QdDeBmEliminateItem> _dict;

        /// <summary>
        /// Until Load has run, this gives an empty dictionary, so lookups made before loading
        /// simply miss.
        /// </summary>
        public static Dictionary<string,QdDeBmEliminateItem> Dict
        {
            get
            {
                if (_dict == null)
                {
                    _dict = new Dictionary<string, QdDeBmEliminateItem>();
                }

                return _dict;
            }
          
        }

        public override void Load(string path)
        {
            base.Load(path);
            _dict = new Dictionary<string, QdDeBmEliminateItem>();
            // This runs after base.Load because it reads this.Config. When QDBM values repeat, the
            // first item in list order is kept and later ones are skipped.
            foreach (var config in this.Config.Configs)
            {
                if (!_dict.ContainsKey(config.QDBM))
                {
                    _dict.Add(config.QDBM, config);
                }

            }

        }
    }
}
