/*
 * Partial LocalProjectFile implements IProjectFile and keeps a private static instance.
 */
using RaldaZa.QD2013.QDCommon;
using System.Data.SqlClient;

namespace RaldaZa.QD2013.ProjectManager
{
    public partial class LocalProjectFile : IProjectFile
    {
        private static LocalProjectFile instance;
    }
}
