using System;
using System.Windows;
using System.Windows.Forms;

using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QdViewShare.Common;
using DevExpress.XtraEditors;

namespace RaldaZa.QD2013.QdViewShare.费用项调整.Base
{
    public class FilesHelper:KzjDocumentCachingService
    {
        public bool IsKzjFileADWQF(Document kzjdoc)
        {
            try
            {
                // True only when the flag is false. Any exception, such as a null CustomFileInfo,
                // yields false.
                return kzjdoc.CustomFileInfo.IsKzjFileCreateFromADWJZ == false; ;
            }
            catch (Exception e)
            {
                System.Diagnostics.Debug.Write(e);
                return false;
            }
        }

        public bool IsKzjFileJDYZ(Document kzjdoc,Document gcdoc)
        {
            try
            {
                // Any failure in building the service or checking the file is written to debug
                // output and reported as false.
                var jdyzService = JDYZFileService.NewInstanceForGcDocFilePath(gcdoc.FilePath);;
                return jdyzService.IsLoadedFromJdyzFile(kzjdoc);
                
            }
            catch (Exception e)
            {
                System.Diagnostics.Debug.Write(e);
                return false;
            }
        }

        

        private IDocumentWorkspace _workspace;
        private IWin32Window _owner;

        public FilesHelper()
        {
        }

        /// <summary>
        /// The helper of the fee adjustment form (owner) on the document window given: it keeps the
        /// check files (.kzjxml) loaded for that window's project.
        /// </summary>
        public FilesHelper(IDocumentWorkspace workspace, IWin32Window owner)
        {
            _workspace = workspace;
            _owner = owner;
        }

        /// <summary>
        /// Lets go of the check files kept for the window's project.
        /// </summary>
        public void UnHookAll()
        {
            KzjDocumentCachingService.RemoveAllConfig();
        }

        public void Dispose()
        {
            _workspace = null;
            _owner = null;
        }
    }
}
