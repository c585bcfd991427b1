/*
 * All instances share one AnalyzeStringContext, AS. The dbHelper initializer runs per instance, so
 * each instance builds its own SqLiteDbHelper on PathContainer.DbDefine when it is constructed.
 */
using RaldaZa.QD2013.Data.Common.Utils;
using RaldaZa.QD2013.Data.Resources.ComposeResource;
using RaldaZa.QD2013.DataCenter.DataCache;
using RaldaZa.QD2013.DataCenter.EventArgsManager;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.DataCenter
{
    public class RationDataEngine
    {
        private static readonly AnalyzeStringContext AS = new AnalyzeStringContext();

        private SqLiteDbHelper dbHelper= new SqLiteDbHelper(PathContainer.DbDefine);

        internal static RationDataEngine _Instance = null;
    }
}
