/*
 * An abstract class whose only member is a private static DatUtils slot that starts null.
 */
using RaldaZa.QD2013.DataProcess.DataModel.DatModel;
using RaldaZa.QD2013.DataProcess.PriceProcess.DatInfo;
using RaldaZa.QD2013.DataProcess.XmlConvert;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.DataProcess
{
    public abstract class DatUtils
    {
        private static DatUtils _instance = null;
    }
}
