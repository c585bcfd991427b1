/*
 * One process-wide, mutable list of platform projects; it starts empty, and readers see only the
 * entries added at run time.
 */
using System.Collections.Generic;
using RaldaZa.QD2013.BaseNavigation;

namespace RaldaZa.QD2013.DataProcess
{
    /// <summary>
    /// 项目管理平台的数据：平台上的项目。此版本不连平台，列表为空，除非程序放进项目。
    /// </summary>
    public static class BaseDataProcesser
    {
        public static readonly List<ProjectManagerEntity> AllProjects = new List<ProjectManagerEntity>();
    }
}
