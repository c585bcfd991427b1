/*
 * Specializes XmlConfigHelper for VarNameItem and indexes the items by string key.
 */
using System.Collections.Generic;
using RaldaZa.Framework.Common;
using RaldaZa.Framework.Toosl;

namespace RaldaZa.QD2013.QDCommon
{
    public class VarNameTranfHelper : XmlConfigHelper<VarNameItem>
    {
        private Dictionary<string, VarNameItem> _items;
    }
}
