/*
 * Caches one CLZCBll per path, built from the path the first time FindOrCreate asks for it.
 */
namespace RaldaZa.QD2013.DataCenter.DataCache
{
    using RaldaZa.QD2013.Data.Core.Material;

    public class CLZCBllDbCache : BllCache<CLZCBll>
    {
        protected override CLZCBll NewBall(string path)
        {
            return new CLZCBll(path);
        }

    }
}
