/*
 * A class whose only declared member is an internal static MaterialDataEngine slot that starts
 * null.
 */
using RaldaZa.QD2013.DataCenter.DataCache;
using RaldaZa.QD2013.DataProcess.Builder.IData;
using RaldaZa.QD2013.DataProcess.Model.BaseMaterials;
using RaldaZa.QD2013.DataProcess.Request.ReIData;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.DataCenter
{
    public class MaterialDataEngine
    {
        internal static MaterialDataEngine _Instance = null;
    }
}
