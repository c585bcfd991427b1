/*
 * Declares a partial, disposable IKvFinder holding a cache dictionary and a source dictionary. It
 * also declares a serializable generic GcCatalog that implements IEnumerable of T and keeps its
 * children in a CatalogList of T, where T is itself a GcCatalog with a parameterless constructor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using RaldaZa.Extension;
using Newtonsoft.Json;

namespace RaldaZa.QD2013.Model
{
    public partial class GcCatalogKvCacheFinder : IKvFinder, IDisposable
    {
        private Dictionary<string, object> cache;
        private IDictionary<string, object> source;
    }
    [Serializable]
    [Category(BuiltInCategory.OST_GcCategory, ElementType.GcCatalog)]
    public class GcCatalog<T> : GcCatalog, IEnumerable<T> where T : GcCatalog, new()
    {
        private CatalogList<T> children;
    }
}
