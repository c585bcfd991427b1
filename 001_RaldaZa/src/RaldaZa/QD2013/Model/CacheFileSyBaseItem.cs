/*
 * Holds a cache file path: NewCacheFileBy stores it and then runs the DoReadLocalInfo hook, and
 * Close clears it, which makes IsError return true.
 */
using System;

namespace RaldaZa.QD2013.Model
{
    [Serializable]
    public class CacheFileSyBaseItem : IdentElement
    {
        /// <summary>
        /// Not serialized, so a deserialized item has a null path and IsError reports true until
        /// NewCacheFileBy is called.
        /// </summary>
        [NonSerialized]
        public string CacheFile;

        public CacheFileSyBaseItem()
        {
        }

        public CacheFileSyBaseItem(object owner)
            : base(owner)
        {
        }

        public virtual void Close()
        {
            CacheFile = null;
        }

        public virtual bool IsError()
        {
            return String.IsNullOrEmpty(CacheFile);
        }

        protected virtual void DoReadLocalInfo()
        {
        }

        public void NewCacheFileBy(string file)
        {
            // Set before the hook runs so that overrides of DoReadLocalInfo can read the new path.
            CacheFile = file;
            DoReadLocalInfo();
        }
    }
}
