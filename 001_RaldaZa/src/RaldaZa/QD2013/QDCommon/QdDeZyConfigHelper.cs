/*
 * Loads a QdDeZyConfig through the XmlAutoConfigHelper base and indexes its items by QDBH in a
 * static dictionary shared across instances. Each Load rebuilds that dictionary from scratch.
 */
using System.Collections.Generic;

namespace RaldaZa.QD2013.QDCommon
{
    public class QdDeZyConfigHelper : XmlAutoConfigHelper<QdDeZyConfig>
    {
        private static Dictionary<string, QdDeZyItem> _dict;
        /// <summary>
        /// Until Load has run, this gives an empty dictionary.
        /// </summary>
        public static Dictionary<string, QdDeZyItem> Dict
        {
            get
            {
                if (_dict == null)
                {
                    _dict = new Dictionary<string, QdDeZyItem>();
                }
                return _dict;
            }

        }

        public override void Load(string path)
        {
            base.Load(path);
            _dict = new Dictionary<string, QdDeZyItem>();
            // This needs the Config filled in by base.Load. When QDBH values repeat, the first
            // item wins.
            foreach (var item in this.Config.Configs)
            {
                if (!_dict.ContainsKey(item.QDBH))
                {
                    _dict.Add(item.QDBH, item);
                }
            }
        }
    }
}
