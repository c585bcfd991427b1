/*
 * Base for caches that keep bll objects in a string-keyed dictionary, one per instance, where
 * subclasses supply NewBall(path). syncObject is static, so each closed type has one lock object
 * that all its instances share.
 */
using System.Collections.Generic;

namespace RaldaZa.QD2013.DataCenter.DataCache
{
    public abstract class BllCache<TBll>
    {
        protected Dictionary<string, TBll> Blls = new Dictionary<string, TBll>();
        internal static object syncObject = new object();

        protected abstract TBll NewBall(string path);
    }
}
