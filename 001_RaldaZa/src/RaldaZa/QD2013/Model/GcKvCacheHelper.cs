/*
 * Holds a read-only dictionary from string keys to GcKeyValue entries.
 */
using System.Collections.Generic;

namespace RaldaZa.QD2013.Model
{
    public class GcKvCacheHelper
    {
        private readonly Dictionary<string, GcKeyValue> cache;
    }
}
