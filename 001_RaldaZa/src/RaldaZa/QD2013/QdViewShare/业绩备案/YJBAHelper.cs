/*
 * Declares the abstract YJBAHelper class, which cannot be instantiated itself; its imports include
 * System.IO.Compression and System.ServiceModel.
 */
using System.IO.Compression;
using System.Windows.Forms;

using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;

using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.QdViewShare.ReplaceTemplet;


using RaldaZa.QD2013.Model.DataCenter;

using System.ServiceModel;


namespace RaldaZa.QD2013.QdViewShare.业绩备案
{
    public abstract class YJBAHelper
    {
    }
}
