/*
 * An abstract helper with process-wide static state: an _isLoad flag that starts false, a QtxmXxMb
 * in _xmxxMb that starts null, and its own static slot.
 */
using RaldaZa.QD2013.DataCenter.DataCache;
using RaldaZa.QD2013.DataProcess.Builder.StringBuilder;
using RaldaZa.QD2013.DataProcess.XmlConvert;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.DataCenter
{
    public abstract class QtxmXxMbHelper
    {
        private static bool _isLoad = default(bool);
        private static QtxmXxMb _xmxxMb = null;
        private static QtxmXxMbHelper _instance = null;
    }
}
