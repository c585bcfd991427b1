/*
 * Serializable identified item whose CacheFile string is left out of serialization, with one
 * private static instance.
 */
using RaldaZa.QD2013.QDCommon;
using System;

namespace RaldaZa.QD2013.Model
{
    [Serializable]
    public class CacheFileSyBaseItem : IdentElement
    {
        /// <summary>
        /// Because CacheFile is not serialized, it is null after binary deserialization.
        /// </summary>
        [NonSerialized]
        public string CacheFile;
        private static CacheFileSyBaseItem _CacheFileSyBaseItem = new CacheFileSyBaseItem();
    }
}
