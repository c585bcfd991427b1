/*
 * A serializable ElementList of GcKeyValue-derived items with parameterless constructors; it also
 * implements IGcKeyValueList but adds nothing here.
 */
using System;
using RaldaZa.Framework.Interface;
using RaldaZa.QD2013.Model;
using Newtonsoft.Json;

namespace RaldaZa.QD2013.Model
{
    [Serializable]
    public class GcKeyValueList<T> : ElementList<T>, IGcKeyValueList where T : GcKeyValue, new()
    {
    }
}
