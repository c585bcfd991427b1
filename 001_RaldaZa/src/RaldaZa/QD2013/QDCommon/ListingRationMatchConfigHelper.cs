/*
 * Adds a QDBH-keyed lookup over the entries that the XML base helper loads into its object. Dict
 * is built lazily on first read and then cached, even when nothing is loaded yet and it comes out
 * empty. Load clears it first, so the next read rebuilds it from the new data.
 */
using System.Collections.Generic;
using RaldaZa.Xml.XmlHelper;

namespace RaldaZa.QD2013.QDCommon
{
    public class ListingRationMatchConfigHelper : XmlAutoConfigHelper<ListingRationMatchConfig>
    {
        private static Dictionary<string, config> _dict;

        public static Dictionary<string, config> Dict
        {
            get
            {
                if (_dict == null)
                {
                    _dict = new Dictionary<string, config>();
                    if (_object != null && _object.Configs != null)
                    {
                        foreach (var config in _object.Configs)
                        {
                            // When two entries share a QDBH, the later one in the list replaces
                            // the earlier.
                            _dict[config.QDBH] = config;
                        }
                    }
                }
                return _dict;
            }
        }

        /// <summary>
        ///     加载之后将清空以前的配置信息再重新加载
        /// </summary>
        /// <param name="path"> </param>
        public override void Load(string path)
        {
            _dict = null;
            base.Load(path);
        }
    }
}
