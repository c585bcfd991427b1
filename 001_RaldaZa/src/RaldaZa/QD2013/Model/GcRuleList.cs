/*
 * A serializable GcKeyValueList of GcRule items that adds no members of its own.
 */
using System;
using Newtonsoft.Json;

namespace RaldaZa.QD2013.Model
{
    [Serializable]
    public class GcRuleList : GcKeyValueList<GcRule>
    {
    }
}
