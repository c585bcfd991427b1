/*
 * Compares Uri values by their string forms, with a null Uri passed as null, using a string
 * EqualityComparer and the given settings.
 */
using QB.Fx.Comparer.CustomComparers;
using System;

namespace QB.Fx.Comparer.ValueComparers
{
    public class UriComparer:DynamicValueComparer<Uri>
    {
        public UriComparer() : base((uri1, uri2, settings) => new EqualityComparer<string>().Compare(
                     uri1 == null ? null : uri1.ToString(),
                     uri2 == null ? null : uri2.ToString(), settings
                     ))
        {
        }
    }
}
