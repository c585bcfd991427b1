/*
 * Abstract code utility holding two static helpers, created at type load, and a private static
 * instance of itself.
 */
using RaldaZa.QD2013.QDCommon;

namespace RaldaZa.QD2013.Model
{
    public abstract class DeBmUtils
    {
        //缩写 编码 
        static private DeBhMatchHelper _XPathFileDbs = new DeBhMatchHelper();
        static private DeBmCodeHelper _BmAndfileName = new DeBmCodeHelper();
        static private DeBmUtils _DeBmUtils;
    }
}
