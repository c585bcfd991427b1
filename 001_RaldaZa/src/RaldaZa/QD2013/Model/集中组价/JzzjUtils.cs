/*
 * A dictionary indexing shortcut for XmItem lists, plus an exception type that carries only a
 * message.
 */
using System.Collections.Generic;

namespace RaldaZa.QD2013.Model.集中组价
{
    public static class JzzjUtils
    {
        /// <summary>
        /// Uses the plain indexer, so a filter key that is not present throws KeyNotFoundException
        /// instead of returning null.
        /// </summary>
        public static List<XmItem> GetDictValue(this Dictionary<string, List<XmItem>> dict, string jzzjQdFilter)
        {
            return dict[jzzjQdFilter];
        }



    }

    public class JzzjException : System.Exception
    {
        public JzzjException(string msg)
                  : base(msg)
        {

        }
    }

}
