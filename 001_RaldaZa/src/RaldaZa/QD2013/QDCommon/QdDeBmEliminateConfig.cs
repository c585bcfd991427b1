/*
 * Holds the shape of a configuration read as a list of items. Each item pairs a QDBM string with a
 * string-to-string dictionary, DEBMDict.
 */
using System;
using System.Collections.Generic;

namespace RaldaZa.QD2013.QDCommon
{
    [Serializable]
    public  class QdDeBmEliminateConfig
    {
        public List<QdDeBmEliminateItem> Configs { get; set; }    
    }

    public class QdDeBmEliminateItem
    {
        public string QDBM { get; set; }

        public Dictionary<string, string> DEBMDict { get; set; }
    }
}
