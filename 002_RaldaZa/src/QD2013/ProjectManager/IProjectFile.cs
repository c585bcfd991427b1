/*
 * IProjectFile adds, updates and queries project files; Delete and Copy take paths and return an
 * int.
 */
namespace RaldaZa.QD2013.ProjectManager
{
    public interface IProjectFile
    {
        void Add();

        void Update();

        int Delete(string projectPath);

        int Copy(string sourceFileName, string destFileName);

        void Query(string projectName, string projectPath, bool isSubDirectory, string quoteType);
    }
}
