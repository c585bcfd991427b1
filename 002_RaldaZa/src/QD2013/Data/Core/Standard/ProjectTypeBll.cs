/*
 * Holds an IProjectType data access reference for ProjectTypeBll, plus a private static self slot
 * that starts null.
 */
using RaldaZa.QD2013.Data.Core.Standard.Model;

namespace RaldaZa.QD2013.Data.Core.Standard
{
    /// <summary>
    /// ProjectType
    /// </summary>
    public class ProjectTypeBll
    {
        private readonly RaldaZa.QD2013.Data.Core.Standard.Interface.IProjectType dal;

        private static ProjectTypeBll _Instance = null;
    }
}
