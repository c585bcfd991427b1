/*
 * Jx10DataCache, another class that implements the IJjDataCache contract for material lookups.
 */
using RaldaZa.QD2013.Data.Core.Standard;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.DataCenter.DataCache
{
    public class Jx10DataCache : IJjDataCache
    {
    }
}
