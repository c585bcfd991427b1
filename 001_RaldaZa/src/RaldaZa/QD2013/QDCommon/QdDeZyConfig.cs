/*
 * Describes a configuration as a list of items, each carrying a QDBH key together with DEZJMC,
 * DEZJID and DEKMC strings.
 */
using System;
using System.Collections.Generic;

namespace RaldaZa.QD2013.QDCommon
{
    [Serializable]
    public class QdDeZyConfig
    {
        public List<QdDeZyItem> Configs { get; set; }      
    }

    public class QdDeZyItem
    {
        public string QDBH { get; set; }

        public string DEZJMC { get; set; }

        public string DEZJID { get; set; }

        public string DEKMC { get; set; }
    }
}
