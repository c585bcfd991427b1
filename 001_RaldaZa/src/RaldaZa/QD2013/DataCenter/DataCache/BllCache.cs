/*
 * Keeps one business object per path string: FindOrCreate returns the stored object for a path, or
 * has the subclass's NewBall build one and stores it.
 */
namespace RaldaZa.QD2013.DataCenter.DataCache
{
    using RaldaZa.QD2013.Data.Core.Material;
    using System.Collections.Generic;
    using RaldaZa.QD2013.Data.Core.Standard;
    using RaldaZa.QD2013.Data.Core.Listing;

    public abstract class BllCache<TBll>
    {
        protected Dictionary<string, TBll> Blls;

        public BllCache()
        {
            this.Blls = new Dictionary<string, TBll>();
        }

        /// <summary>
        /// Lookup uses the exact, case-sensitive path, so "a.db" and "A.db" get separate objects,
        /// and a null path makes the dictionary throw.
        /// </summary>
        public TBll FindOrCreate(string path)
        {
            if (this.Blls.ContainsKey(path))
            {
                return this.Blls[path];
            }
            TBll bll = this.NewBall(path);
            this.Blls.Add(path, bll);
            return bll;
        }

        protected abstract TBll NewBall(string path);
    }
}
