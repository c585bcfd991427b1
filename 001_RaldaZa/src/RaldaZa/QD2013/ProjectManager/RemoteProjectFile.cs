/*
 * Implements IProjectFile with these results: Add and Query throw a plain Exception, so callers
 * must catch it; Update does nothing; Delete returns 0; and Copy returns -1 without touching any
 * file.
 */
using System;

namespace RaldaZa.QD2013.ProjectManager
{
    public class RemoteProjectFile :IProjectFile
    {
        public void Add()
        {
            throw new Exception("请实现远程工程新建功能！");
        }

        public void Update()
        {

        }

        public int Delete(string projectPath)
        {
            return 0;
        }

        public void Query(string projectName, string projectPath, bool isSubDirectory, string quoteType)
        {
            throw new Exception("请实现远程工程查询功能！");
        }

        public int Copy(string sourceFileName, string destFileName)
        {
            return -1;
        }
    }
}
