/*
 * Interfaces for area lookups, which return untyped ArrayLists, and for project file work. The
 * file interface adds, updates and queries projects, and deletes and copies them with an int
 * result.
 */
using System.Collections;

namespace RaldaZa.QD2013.ProjectManager
{
    public interface IAreaInfo
    {
        ArrayList GetCityList();
        ArrayList GetContryList(string path);
    }

    public interface IProjectFile
    {
        void Add();
        void Update();
        int Delete(string projectPath);
        int Copy(string sourceFileName, string destFileName);
        void Query(string projectName, string projectPath, bool isSubDirectory, string quoteType);
    }
}
