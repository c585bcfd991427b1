/*
 * Loads and inspects guideline package files. Load either parses through LoadCore with
 * Root.Doc18Xsd or hands the path straight to the parse service with Root.DocXsd, so Root must be
 * set first. GetDzVer reads the text of a zip's Mw entry, and CompressFile packs a file and its
 * companion files into one archive.
 */
using System;
using System.Collections.Generic;
using System.IO;
using QB.Infrastructure.Modules.Applications.Services;
using QB.Infrastructure.Interfaces.Applications;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;
using QB.Core.Services;
using QB.Fx.Applications.Services;
using QB.Core;
using QB.Core.Base;
using QB.Model;
namespace QB.Core.Controllers.导则
{
    class Dz22 : IDZUtils
    {
        private readonly IFileService _fileService;
        private readonly DocumentController _documentController;
        private readonly IShellService _shellService;
        private readonly IEnvironmentService _environment;
        private readonly IParseService _parseService;
        private readonly IMessageService _messageService;
        /// <summary>
        /// Only the file service and document controller are injected. The other services are read
        /// from provider singletons here, so those must be ready before construction.
        /// </summary>
        public Dz22(IFileService fileService, DocumentController documentController, DocumentRoot tempRoot)
        {
            _fileService = fileService;
            _documentController = documentController;
            _shellService = ShellServiceProvider.Instance.ShellService;
            _environment = ServiceProvider.Instance.EnvironmentService;
            _parseService = ServiceProvider.Instance.ParseService;
            _messageService = ServiceProvider.Instance.MessageService;
            Root = tempRoot;
        }
        /// <summary>
        /// 保留暂时没用
        /// </summary>
        /// <param name="path"></param>
        /// <param name="bidding"></param>
        public void TBImport(string path, Bidding bidding)
        {
        }
        /// <summary>
        /// 压缩文件
        /// </summary>
        /// <param name="fileName">文件路径</param>
        /// <param name="compressedFilePath">压缩包路径</param>
        /// <param name="compressionLevel"></param>
        /// <param name="docID">固定参数</param>
        /// <param name="aliasFileName">别名</param>
        private void CompressFile(string fileName, string compressedFilePath, int compressionLevel, string docID,string aliasFileName="")
        {
            #region 压缩xml文件
            // The main file goes in first. Companions are searched for only in the alias's
            // directory, and the System. matches are used only when no companion matches the alias
            // name.
            ZipUtil.CreateZipFile(fileName, compressedFilePath, 3, docID, Path.GetFileName(aliasFileName));
            string strDirectory = Path.GetDirectoryName(aliasFileName);
            if (Directory.Exists(strDirectory))
            {
                List<string> dirs = Utils.GetDirsContainPlus(strDirectory, Path.GetFileName(aliasFileName));
                if (dirs.Count > 0)
                {
                    foreach (string str in dirs)
                    {
                        if (File.Exists(str))
                        {
                            // The entry id is the text after the first + up to the next dot, so
                            // D:\x\a+Cl.xml gives Cl. With no +, it is the whole path up to its
                            // first dot.
                            ZipUtil.CreateZipFile(str, compressedFilePath, 3, str.Substring(str.IndexOf("+") + 1).Split('.')[0]);
                        }
                    }
                }
                else
                {
                    List<string> filesys = Utils.GetDirsContainPlus(strDirectory, "System.");
                    foreach (string str in filesys)
                    {
                        if (File.Exists(str))
                        {
                            ZipUtil.CreateZipFile(str, compressedFilePath, 3, str.Substring(str.IndexOf("+") + 1).Split('.')[0]);
                        }
                    }
                }
            }
            #endregion
        }


        /// <summary>
        /// 导出定额才使用有用
        /// </summary>
        /// <param name="path"></param>
        public Document Load(string ver, string path, bool IsZBOperation)
        {
            // With IsZBOperation false, parse exceptions are not caught here and reach the caller.
            // ver is not read on either path.
            if (IsZBOperation)
                return LoadCore(path, IsZBOperation);
            else
                return _parseService.Load(path, Root.DocXsd);
        }

        /// <summary>
        /// 如果文件18前缀压缩解压18快
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public Document LoadCore(string path,bool IsZBOperation)
        {
            // Any parse exception is logged and shown, and null is returned, so callers check for
            // null instead of catching.
            try
            {
                #region 定额导出，读取用户选择的文件  
                Document doc = _parseService.Load(path, Root.Doc18Xsd);
                return doc;
                #endregion
            }
            catch (Exception e)
            {
                //打开查看内包命名和文件格式命名是否一样  
                LogWriter.Log(e.Message);
                _messageService.ShowError(e.Message);
                return null;
            }
        }
        /// <summary>
        /// Scans entries in order and stops at the first whose name without extension is Mw, such
        /// as Mw.txt, and returns its whole text. A missing file or no Mw entry gives null.
        /// </summary>
        public string GetDzVer(string path)
        {
            FileStream stream;
            if (!File.Exists(path))
            {
                return null;
            }
            stream = File.OpenRead(path);
            //ZipInputStream的构造函数需要一个Stream类型的参数  
            ZipInputStream sin = new ZipInputStream(stream);
            ZipEntry entry;
            //定义变量  
            string result = null;
            while ((entry = sin.GetNextEntry()) != null)//循环获取要解压的文件
            {
                //获取要解压的文件的文件名  
                if (Path.GetFileNameWithoutExtension(entry.Name) == "Mw")
                {
                    //得到解压文件的路径
                    FileStream sw = File.Create(Path.GetFileName(entry.Name));
                    // The entry is copied to a same-named file in the working directory, read back
                    // and then deleted, overwriting any file already there.
                    sin.CopyTo(sw);
                    sw.Close();
                    StreamReader reader = new StreamReader(sw.Name);
                    result = reader.ReadToEnd();
                    reader.Close();
                    File.Delete(sw.Name);
                    sin.Close();
                    break;
                }
            }
            sin.Close();
            return result;
        }
        public DocumentRoot Root
        {
            get
            {
                // While root is null, each read shows an error and returns a new DocumentRoot that
                // is not stored, so callers never get null but do get an empty root.
                if (root == null)
                {
                    _messageService.ShowError("根节点为空");
                    return new DocumentRoot();
                }
                return root;
            }
            set
            {
                root = value;
            }
        }
        private DocumentRoot root;
    }
}
