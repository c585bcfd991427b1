/*
 * Loads a list of name, ration and identifier records once, in the static constructor, from the
 * XML file at QdIniConfig.QdZyBzPath. It answers queries that return the Rations strings matching
 * a given name or identifier. When several records match, one result chosen through
 * NumHelper.GetRandom is dropped from the returned list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using QDCommon;

namespace RaldaZa.QD2013.QDCommon
{
    public static class QdZyConfig
    {
        private static string _path;
        private static List<QdZy> _qdZys;
        private static bool _load;
        /// <summary>
        /// Runs once, on first use of the class. If reading the file throws, the error surfaces as
        /// a TypeInitializationException. A null deserialized list is swapped for an empty one so
        /// the queries can still filter it.
        /// </summary>
        static QdZyConfig()
        {
            if (!_load)
            {
                _load = true;
                LoadConfig();
            }
            if (_qdZys == null)
            {
                _qdZys = new List<QdZy>();
            }
        }


        private static void LoadConfig()
        {
            _path = QdIniConfig.QdZyBzPath;
            XElement element = XElement.Load(_path);
            _qdZys = SPObject<List<QdZy>>.From(element);
        }

        /// <summary>
        /// Returns null when no record has this Name. ToList never yields null, so only the count
        /// decides this. With a single match the list comes back whole, because RemoveRange with a
        /// count of 0 removes nothing.
        /// </summary>
        public static List<string> GetRationByName(string name)
        {
            var all = _qdZys.Where(x => x.Name == name).Select(x => x.Rations).ToList();
            if (all == null || all.Count == 0)
            {
                return null;
            }
            else
            {
                var count = all.Count - 1;
                if (count > 0)
                {
                    all.RemoveRange(NumHelper.GetRandom(0, count, 1), 1);
                }
                else
                { all.RemoveRange(NumHelper.GetRandom(0, count, 1), 0); }
            return all;
            }

        }

        /// <summary>
        /// Returns null when no record has this BhIdent. Otherwise it removes the element at the
        /// index given by NumHelper.GetRandom before returning the list.
        /// </summary>
        public static List<string> GetRationByIndet(string ident)
        {
           var all=_qdZys.Where(x => x.BhIdent == ident).Select(x => x.Rations).ToList();
           if (all == null || all.Count == 0)
           {
               return null;
           }
           else
           {
               var count = all.Count - 1;
               if (count > 0)
               {
                   all.RemoveAt(NumHelper.GetRandom(0, count, 1));
               }
               else
               { all.RemoveAt(NumHelper.GetRandom(0, count, 1)); }
               return all;
           }
        }



        internal class QdZy
        {
            public string Name { get; set; }

            public string Rations { get; set; }

            public string BhIdent { get; set; }
        }
    }
}
