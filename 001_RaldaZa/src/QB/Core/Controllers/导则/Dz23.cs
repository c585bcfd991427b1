using System;
using System.Collections.Generic;
using System.Text;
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
    class Dz23 : IDZUtils
    {
        private readonly IFileService _fileService;
        private readonly DocumentController _documentController;
        private readonly IShellService _shellService;
        private readonly IEnvironmentService _environment;
        private readonly IParseService _parseService;
        private readonly IMessageService _messageService;
        private readonly bool isDebugVer;
        public Dz23(IFileService fileService, DocumentController documentController,string projectDirectory, DocumentRoot tempRoot)
        {
            _fileService = fileService;
            _documentController = documentController;
            _shellService = ServiceProvider.Instance.ShellService;
            _environment = ServiceProvider.Instance.EnvironmentService;
            _parseService =ServiceProvider.Instance.ParseService;
            _messageService = ServiceProvider.Instance.MessageService;
            #if DEBUG
                isDebugVer = true;
            #else
                isDebugVer= false;
            #endif
            ProjectDirectory = projectDirectory;
            Root = tempRoot;
        }

        public void TBImport(string path, Bidding bidding)
        {
        }

        IEnvironmentService service;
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
        /// 获取文件存储路径
        /// </summary>
        /// <param name="path">返回文件路径</param>
        /// <returns></returns>
        private bool GetPath(out string path)
        {
            path = null;
            if (service == null)
                service = ServiceProvider.Instance.EnvironmentService;
            if (_projectDirectory != null)
             {
                 path = _projectDirectory;
             }
            if (path == null)
                 return false;
            if (!Directory.Exists(path))
            {
                _messageService.ShowError("路径无效");
                return false;
            }
            if (!Directory.Exists(Path.Combine(path, Consts.DzDirName)))
            {
                Directory.CreateDirectory(Path.Combine(path, Consts.DzDirName));
            }
            path = Path.Combine(path, Consts.DzDirName);
            return true;
        }

        /// <summary>
        /// 导出
        /// </summary>
        /// <param name="path"></param>
        public Document Load(string ver, string path, bool IsZBOperation)
        {
            if (IsZBOperation)
                return LoadCore(ver, path, IsZBOperation);
            else
                return ParseDzFail(path, Root.DocXsd, IsZBOperation);
        }
        
        public Document LoadCore(string ver, string path, bool IsZBOperation)
        {
            ICSharpCode.SharpZipLib.Zip.ZipFile zip = null;
            try
            {
                Document doc;
                zip = new ICSharpCode.SharpZipLib.Zip.ZipFile(path);
                #region 验证文件包是否为固定参数
                var version = GetDzVer(path);
                if (version != ver)
                {
                    string resultStr = "文件加载失败,该文件版本" + version + "与系统内版本" + ver + "不一致";
                    _messageService.ShowError(resultStr);
                    return null;
                }
                #endregion
                #region 拿到当前包的真实姓名
                string docId = DeCompressMwFile(zip);
                if (String.IsNullOrWhiteSpace(docId))
                {
                    string resultStr = "文件加载失败,内包文件id为空";
                    _messageService.ShowError(resultStr);
                    return null;
                }
                #endregion
                /*这个地方是设置好保存路径、
                 * 如果是项目的就保存到项目里，如果不是项目就保存到编辑文件夹下*/
                string docPath;
                GetPath(out docPath);
                foreach(ZipEntry entry in zip)
                {
                    zip.ExtractFile(entry, GetEntryPath(docPath, entry.Name));
                }
                doc = DeCompressXmlFile(zip, docId, docPath, Root.DocXsd, IsZBOperation);
                if (doc == null)
                {
                    _messageService.ShowWarning("未能获取到该导则信息,可能是此导则版本不匹配或内容被破坏！");
                    return null;
                }
                #region 引用的地方都不为空只为为doc的ID赋值不应与文件夹名称不相等，如果使相等则改为文件的名称
                if (doc.ID != Path.GetFileNameWithoutExtension(path))
                    doc.ID = Path.GetFileNameWithoutExtension(path);
                #endregion
                return doc;
            }
            catch(Exception e)
            {
                _messageService.ShowError(e.Message);
                LogWriter.LogError(e.Message, e);
                return null;
            }
            finally
            {
                if (zip != null)
                    zip.Close();
            }                  
        }

        public string GetDzVer(string path)
        {
            FileStream stream;
            if (!File.Exists(path))
            {
                return null;
            }
            stream = File.OpenRead(path);
            ZipInputStream sin = new ZipInputStream(stream);
            ZipEntry entry;
            //定义变量  
            string result = null;
            while ((entry = sin.GetNextEntry()) != null)//循环获取要解压的文件
            {
                if (Path.GetFileNameWithoutExtension(entry.Name) == "Mw")
                {
                    //得到解压文件的路径
                    FileStream sw = File.Create(Path.GetFileName(entry.Name));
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
        /// <summary>
        /// 如果解压失败统一为此方式
        /// </summary>
        /// <param name="path"></param>
        /// <param name="xsd"></param>
        /// <returns></returns>
        public Document ParseDzFail(string path, string xsd, bool IsZBOperation)
        {
            ICSharpCode.SharpZipLib.Zip.ZipFile zip = null;
            try
            {
                #region 读取压缩文件中的文件
                Document doc;
                zip = new ICSharpCode.SharpZipLib.Zip.ZipFile(path);            
                #region 拿到当前包的真实姓名
                string docId = DeCompressMwFile(zip);
                if (String.IsNullOrWhiteSpace(docId))
                {
                    string resultStr = "文件加载失败,内包文件id为空";
                    _messageService.ShowError(resultStr);
                    return null;
                }
                #endregion
                #region 第二种
                string docPath;
                GetPath(out docPath);
                foreach (ZipEntry entry in zip)
                {
                    zip.ExtractFile(entry, GetEntryPath(docPath, entry.Name));
                }
                string docPath1 = Path.Combine(docPath, docId + ".zx3");  
                #endregion
                doc = _parseService.Load(docPath1,xsd);
                if (doc == null)
                {
                    _messageService.ShowWarning("未能获取到该导则信息,可能是此导则版本不匹配或内容被破坏！");
                    return null;
                }
                #region 引用的地方都不为空只为为doc的ID赋值不应与文件夹名称不相等，如果使相等则改为文件的名称
                if (doc.ID != Path.GetFileNameWithoutExtension(path))
                    doc.ID = Path.GetFileNameWithoutExtension(path);
                #endregion
                return doc;
            #endregion        
            }
            catch (Exception e)
            {
                _messageService.ShowError(e.Message);
                LogWriter.LogError(e.Message, e);
                return null;
            }
            finally
            {
                if (zip != null)
                    zip.Close();
            }
        }
        /// <summary>
        /// 解压Mw文件
        /// </summary>
        /// <param name="zip"></param>
        /// <returns></returns>
        private string DeCompressMwFile(ICSharpCode.SharpZipLib.Zip.ZipFile zip)
        {
            string result = null;
            foreach (ZipEntry entry in zip)
            {
                if (Path.GetFileNameWithoutExtension(entry.Name) == "Mw")
                {

                    var inputStream = zip.GetInputStream(entry);
                    MemoryStream sw;
                    using(sw=new MemoryStream())
                    {
                        inputStream.CopyTo(sw);
                        sw.Position = 0;
                        StreamReader reader = new StreamReader(sw);
                        result = reader.ReadToEnd();
                        reader.Close();
                        inputStream.Close();
                        sw.Dispose();
                        break;
                    }                   
                }
            }
            return result;
        }


        /// <summary>
        /// 乱码处理
        /// </summary>
        /// <param name="messycode"></param>
        /// <returns></returns>
        private static string MessyCodeTranslate(string messycode)
        {
            byte[] bs = Encoding.Default.GetBytes(messycode);
            string ps = Encoding.UTF8.GetString(bs);
            return ps;
        }

        /// <summary>
        /// 获取压缩包条目在目标文件夹内的解压路径
        /// </summary>
        private static string GetEntryPath(string baseDir, string entryName)
        {
            string fullBase = Path.GetFullPath(baseDir.Length == 0 ? "." : baseDir);
            if (!fullBase.EndsWith(Path.DirectorySeparatorChar.ToString()))
                fullBase += Path.DirectorySeparatorChar;
            string target = Path.GetFullPath(Path.Combine(baseDir, entryName));
            if (!target.StartsWith(fullBase, StringComparison.OrdinalIgnoreCase))
                throw new InvalidDataException("压缩包条目路径无效: " + entryName);
            return target;
        }

        /// <summary>
        /// 解压Xml文件
        /// </summary>
        /// <param name="zip"></param>
        /// <param name="path"></param>
        /// <param name="xsd"></param>
        private Document DeCompressXmlFile(ICSharpCode.SharpZipLib.Zip.ZipFile zip,string mw,string path,string xsd, bool IsZBOperation)
        {
            #region
            foreach (ZipEntry entry in zip)
            {
                zip.ExtractFile(entry, GetEntryPath(path, entry.Name));
            }
            string docPath = Path.Combine(path, mw + ".zx3");
            var doc = _parseService.Load(docPath,xsd);
            return doc;
            #endregion
        }

        private string ProjectDirectory 
        { 
            get 
            {
                if (string.IsNullOrEmpty(_projectDirectory))
                {
                    return "projectDirectory为空";
                }
                return _projectDirectory; 
            } 
            set { _projectDirectory = value; } }
        private string _projectDirectory;
        public DocumentRoot Root
        {
            get
            {
                if(root == null)
                {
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
