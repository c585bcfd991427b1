/*
 * XmlConfigHelper over VarNameItem, with a string-keyed dictionary of varNames.
 */
using System.Collections.Generic;

namespace RaldaZa.QD2013.QDCommon
{
    public class VarNameTranfHelper : XmlConfigHelper<VarNameItem>
    {
        private Dictionary<string, VarNameItem> varNames;
        internal static VarNameTranfHelper instance;
    }
}
