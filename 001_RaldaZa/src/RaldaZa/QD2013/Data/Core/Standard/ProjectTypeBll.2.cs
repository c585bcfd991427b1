/*
 * Business-logic class that works through an IProjectType data-access object held in _dal.
 */
using RaldaZa.QD2013.Data.Core.Standard.Interface;
using RaldaZa.QD2013.Data.Core.Standard.Model;

namespace RaldaZa.QD2013.Data.Core.Standard
{
    /// <summary>
    /// ProjectType
    /// </summary>
    public class ProjectTypeBll
    {
        private readonly IProjectType _dal;
    }
}
