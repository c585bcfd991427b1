/*
 * Returns all settings as a string dictionary and saves one back with an isClear flag.
 */
using System.Collections.Generic;

namespace RaldaZa.QD2013.QDCommon
{
    public interface IAddtchConfig
    {
        Dictionary<string, string> GetKeyValues();

        void SaveKeyValues(Dictionary<string, string> keyValues,bool isClear);
    }
}
