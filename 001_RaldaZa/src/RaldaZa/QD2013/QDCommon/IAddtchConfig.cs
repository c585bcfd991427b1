/*
 * Defines a contract to get and save a string-to-string dictionary of key/value settings.
 */
using System.Collections.Generic;

namespace RaldaZa.QD2013.QDCommon
{
    public interface IAddtchConfig
    {
        System.Collections.Generic.Dictionary<string, string> GetKeyValues();
        void SaveKeyValues(System.Collections.Generic.Dictionary<string, string> keyValues, bool isClear);
    }
}
