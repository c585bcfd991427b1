/*
 * Serializable root holding a list of match entries, each a QDBH code with two further strings;
 * the constructor starts the list empty rather than null.
 */
using System;
using System.Collections.Generic;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    ///     清单定额匹配表
    /// </summary>
    [Serializable]
    public class ListingRationMatchConfig
    {
        public ListingRationMatchConfig()
        {
            Configs = new List<config>();
        }

        public List<config> Configs { get; set; }
    }

    public class config
    {
        public string QDBH { get; set; }
        public string DEZY { get; set; }
        public string DEML { get; set; }
    }
}
