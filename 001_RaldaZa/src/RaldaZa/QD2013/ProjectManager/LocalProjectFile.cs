

/*
 * Implements IProjectFile with methods that do no work: Add, Update and Query return at once, and
 * Delete and Copy return 0 without touching any file.
 */
namespace RaldaZa.QD2013.ProjectManager
{
    public class LocalProjectFile :IProjectFile
    {       
        public void Add()
        {                    
        }

        public void Update()
        {

        }

        public int Delete(string projectPath)
        {
            return 0;
        }


        public int Copy(string sourceFileName, string destFileName)
        {
            return 0;
        }


        public void Query(string projectName, string projectPath, bool isSubDirectory, string quoteType)
        {
            
        }
        
    }
}
