/*
 * Keeps one QtxmXxTables model in _xmnrTagsModel, plus a private static self slot that starts
 * null.
 */
using RaldaZa.QD2013.DataCenter.DataCache;
using RaldaZa.QD2013.DataProcess.Builder.StringBuilder;
using RaldaZa.QD2013.DataProcess.XmlConvert;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.DataCenter
{
    public class QtxmXxMb
    {
        private QtxmXxTables _xmnrTagsModel;

        private static QtxmXxMb _instance = null;
    }
}
