/*
 * Partial AreaInfo implements IAreaInfo and keeps an areaFile string and a static instance.
 */
using RaldaZa.QD2013.QDCommon;

namespace RaldaZa.QD2013.ProjectManager
{
    public partial class AreaInfo : IAreaInfo
    {
        private string areaFile;
        private static AreaInfo instance;
    }
}
