/*
 * Keeps a per-user XML settings document whose Configuration/RegeditItems section holds named
 * lists of Item elements, each with a path and a name attribute, and offers add, rename, delete
 * and reorder operations on the 工程专业 and 快捷菜单XMLClss lists. The document is read on the first
 * GetElement call, either from the user file or from a copied template, and the cached
 * RegeditItems element is then the state that every list operation edits in memory. Alongside
 * this, it works on project files on disk: listing them as ProjectInfo objects with filtering,
 * renaming, copying, importing from an archive through the user Temp folder, exporting and
 * deleting folders. Most failures are reported through message boxes and a false or null result
 * rather than an exception. Rule libraries named in a Document's environment variables are loaded
 * by BuildJskjLib and read by GetDefaultJskjInfo and GetCaptionByKey.
 */
using Folder;
using ICSharpCode.SharpZipLib.Zip;
using System;
using RaldaZa.Framework.Common;
using RaldaZa.Framework.Extensions;
using RaldaZa.QD2013.Model.Analyze;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Xml.XPath;
using RaldaZa.QD2013.Common;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.Common;
using RaldaZa.QD2013.Model.Base;
using RaldaZa.QD2013.Model.GcCommon;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.Services;
using RaldaZa.QD2013.ServicesAgent.Web;

namespace RaldaZa.QD2013.ProjectManager
{
    public partial class GcTzHelper
    {
        /// <summary>
        /// Path of the user's settings XML. It is read on the first GetElement call, and it is also
        /// the copy target when that file does not exist yet.
        /// </summary>
        private readonly string _userGcTzPath;
        /// <summary>
        /// 注册表配置
        /// </summary>
        private XElement _regeditElement;

        /// <summary>
        /// Only stores the path. No file access happens until the first GetElement call, so a
        /// missing or malformed settings file shows up there and not here.
        /// </summary>
        public GcTzHelper(string userFile)
        {
            // Null means "not loaded yet"; GetElement tests this field to decide whether to read
            // the file.
            _regeditElement = null;
            _userGcTzPath = userFile;
        }


        private XElement GetElement(string name)
        {
            // The load runs only on the first call. Later calls use the cached element even if the
            // file on disk has changed since.
            if (_regeditElement == null)
            {
                XDocument xDocument;
                if (!File.Exists(_userGcTzPath))
                {
                    // With no user file yet, the gctz.xml template is copied to the user path and
                    // the parsed copy is used.
                    xDocument = FileUtils.CopyTemplateFileToUserDir("gctz.xml", _userGcTzPath);
                }
                else
                {
                    xDocument = XDocument.Load(_userGcTzPath);
                }

                _regeditElement = xDocument.Element("Configuration").Element("RegeditItems");
                var tmp = _regeditElement.Element(name);
                // This only runs during the first load, so only the first requested name can get
                // an empty section added. The new element has no Children, so the method still
                // returns null for that name.
                if (tmp == null)
                {
                    _regeditElement.Add(new XElement(name));
                }
            }
            var result = _regeditElement.Element(name);
            // A section that exists without a Children element also gives null. Callers that chain
            // .Elements or .Add on the result throw NullReferenceException in that case.
            if (result == null)
                return null;
            return _regeditElement.Element(name).Element("Children");
        }

        /// <summary>
        /// Loads the rule library XML whose path is stored in the document's JskjLibraryPath
        /// variable. A null document or a blank path gives null. If the stored path fails to load,
        /// a second path under the user folder is built from the file name and loaded instead; an
        /// exception from that second load reaches the caller.
        /// </summary>
        public static XDocument BuildJskjLib(Document doc)
        {
            if (doc != null)
            {
                var jskjLibPath = doc.EnvVariables["JskjLibraryPath"];
                if (!string.IsNullOrWhiteSpace(jskjLibPath))
                {
                    //如果规则库路径不为空,则检查此路径是否存在此库,并判断能否加载进来
                    try
                    {
                        return XDocument.Load(jskjLibPath);
                    }
                    catch (Exception ex)
                    {
                        // The fallback name starts as the file name without extension. It is
                        // reduced to one of the two known library names when it contains them, and
                        // otherwise stays as is.
                        var name = Path.GetFileNameWithoutExtension(jskjLibPath);
                        if (name.Contains("清单规则库.zfgle"))
                        {
                            name = "清单规则库";
                        }
                        else if (name.Contains("标准定额规则库"))
                        {
                            name = "标准定额规则库";
                        }

                        // Example: a failed "...\全国统一标准定额规则库.zfgle" gives the name "全国统一标准定额规则库",
                        // which is cut to "标准定额规则库". The original path contains "全国统一标准定额规则库", so
                        // the retry loads the user path plus "全国统一(安装目录或Miconos路径)标准定额规则库.zfgle".
                        if (jskjLibPath.Contains("全国统一" + name))
                        {
                            jskjLibPath = AppPath.UserPath.Path.CombinDir("全国统一(安装目录或Miconos路径)" + name + ".zfgle");
                        }
                        else
                        {
                            jskjLibPath = AppPath.UserPath.Path.CombinDir("(招标或投标方安装目录)" + name + ".zfgle");
                        }
                        // Not inside a try, so a failure here propagates to the caller of
                        // BuildJskjLib.
                        return XDocument.Load(jskjLibPath);
                    }
                }
                else
                {
                    return null;
                }
            }
            return null;
        }


        /// <summary>
        /// Builds a dictionary from the 工程专业 section's Item elements, keyed by each Item's name
        /// attribute with its path attribute as the value. Returns null when the section or its
        /// Children is missing. Every Item needs both attributes, or .Value throws
        /// NullReferenceException, and two Items with the same name make ToDictionary throw
        /// ArgumentException.
        /// </summary>
        public Dictionary<string, string> GetDirectory(string path)
        {
            var gczyElement = GetElement("工程专业");
            Dictionary<string, string> zyPath = null;
            if (gczyElement != null)
            {
                var nameItems = from item in gczyElement.Elements("Item")
                                select new { Name = item.Attribute("name").Value };

                var pathItems = from item in gczyElement.Elements("Item")
                                select new { Path = item.Attribute("path").Value };
                if (nameItems.Count() != pathItems.Count())
                {
                    return null;
                }
                zyPath = nameItems.Zip(pathItems, (a, b) => new { a.Name, b.Path }).ToDictionary(a => a.Name, b => b.Path);
            }
            return zyPath;
        }

        /// <summary>
        /// Parses Zb_TZMB as ';'-separated "key,value" entries into lists keyed by integer. Entries
        /// whose key is not "1" add only their value to bucket 1. Entries with key "1" have their
        /// value read as an integer m, and the whole entry text is added under m. Example
        /// "2,预算书;1,3": "2,预算书" puts "预算书" in tzmb[1], and "1,3" puts "1,3" in tzmb[3]. A null
        /// variable throws on Split.
        /// </summary>
        public static Dictionary<int, List<string>> LoadTzMbByZy(Document _doc)
        {
            Dictionary<int, List<string>> tzmb = new Dictionary<int, List<string>>();
            string tzmbTxt = _doc.EnvVariables["Zb_TZMB"];//格式：1,建筑工程预算书;1.1,建筑工程招标控制价表;
            string[] tzms = tzmbTxt.Split(';');//1,建筑工程预算书
            foreach (string s in tzms)
            {
                string[] item = s.Split(',');
                // Entries without exactly one comma are skipped, for example the empty string left
                // by a trailing ';' or "a,b,c".
                if (item.Length == 2)
                {
                    if (item[0] != "1")
                    {
                        if (!tzmb.ContainsKey(1))
                        {
                            tzmb.Add(1, new List<string>());
                        }
                        tzmb[1].Add(item[1]);
                    }
                    else
                    {
                        string[] items = item[1].Split(';');
                        //文件对应的专业
                        foreach (string zy in items)
                        {
                            int m = Convert.ToInt32(zy);
                            if (!tzmb.ContainsKey(m))
                            {
                                tzmb.Add(m, new List<string>());
                            }
                            tzmb[m].Add(s);
                        }
                    }
                }
            }
            return tzmb;
        }

        /// <summary>
        /// Same mapping as GetDirectory, for the 快捷菜单XMLClss section: name attribute to path
        /// attribute. Null when the section or its Children is missing. A repeated name makes
        /// ToDictionary throw ArgumentException.
        /// </summary>
        public Dictionary<string, string> GetRegedit()
        {
            var regeditElement = GetElement("快捷菜单XMLClss");
            Dictionary<string, string> regeditPath = null;
            if (regeditElement != null)
            {
                var nameItems = from item in regeditElement.Elements("Item")
                                select new { Name = item.Attribute("name").Value };

                var pathItems = from item in regeditElement.Elements("Item")
                                select new { Path = item.Attribute("path").Value };
                if (nameItems.Count() != pathItems.Count())
                {
                    return null;
                }
                // Example: Items (path=D:\lib\a.zfgle, name=库A) and (path=D:\lib\b.zfgle, name=库B)
                // give {库A: D:\lib\a.zfgle, 库B: D:\lib\b.zfgle}.
                regeditPath = nameItems.Zip(pathItems, (a, b) => new { a.Name, b.Path })
                                                           .ToDictionary(a => a.Name, b => b.Path);
            }
            return regeditPath;
        }

        /// <summary>
        /// For each requested name, validates it, adds a 工程专业 Item and creates the folder UserPath
        /// + "temp\" + trimmed name when it is missing. Problems are gathered into one warning text
        /// and shown in a single message box at the end. The method returns false on every path.
        /// </summary>
        public bool CreateDirectory(string path, List<string> fileNames)
        {
            // The caller's list is changed in place: 默认工程专业 is appended when absent, so it is
            // processed like any other name.
            if (fileNames.All(fileName => fileName != "默认工程专业"))
            {
                fileNames.Add("默认工程专业");
            }

            var warning = "";
            foreach (var fileName in fileNames)
            {
                var info = GetDirectory(path);
                string newName = fileName.Trim();
                // info is null only when the 工程专业 section has no Children. This branch has no
                // duplicate test against existing Items.
                if (info == null)
                {
                    // With isFile false, only characters from Path.GetInvalidPathChars are
                    // rejected. The name is skipped with a warning and nothing is added for it.
                    if (!IsLegalName(newName, false))
                    {
                        warning += string.Format("目录：{0}的名字不能包含半角字符：\\/:*?\"<>|% 请重新输入！\n\n", fileName);
                        continue;
                    }
                    else
                    {
                        var element = new XElement("Item", new XAttribute("path", fileName), new XAttribute("name", AppPath.UserPath.Path + "temp\\" + newName));
                        GetElement("工程专业").Add(element);
                        // An existing folder is reused. Create only runs when the folder is
                        // missing.
                        var subDirectoryTemp = new DirectoryInfo(AppPath.UserPath.Path + "temp\\" + newName);
                        if (!subDirectoryTemp.Exists)
                        {
                            subDirectoryTemp.Create();
                        }
                        //在历史记录中判断创建的目录是否已存在
                        foreach (var lastPath in AppPath.UserPath.LastProjectPathTextList.ToList().Where(lastPath => lastPath == fileName))
                        {
                            // Each matching entry in LastProjectPathTextList adds a warning. The
                            // Item and folder have already been added at this point, so a match
                            // only warns.
                            warning += string.Format("工程专业目录名称 {0} 已经重复存在 \n\n", lastPath);
                        }
                    }
                }
                else
                {
                    // Exact, case-sensitive comparison of the trimmed name against the stored path
                    // attributes. A stored " A" with a leading space does not match a new "A".
                    if (info.Values.All(fileNameInPath => fileNameInPath != newName))
                    {
                        if (!IsLegalName(newName, false))
                        {
                            warning += string.Format("目录：{0}的名字不能包含半角字符：\\/:*?\"<>|% 请重新输入！\n\n", fileName);
                            continue;
                        }
                        else
                        {
                            var element = new XElement("Item", new XAttribute("path", fileName), new XAttribute("name", AppPath.UserPath.Path + "temp\\" + newName));
                            GetElement("工程专业").Add(element);
                            var subDirectoryTemp = new DirectoryInfo(AppPath.UserPath.Path + "temp\\" + newName);
                            if (!subDirectoryTemp.Exists)
                            {
                                subDirectoryTemp.Create();
                            }
                            //在历史记录中判断创建的目录是否已存在
                            foreach (var lastPath in AppPath.UserPath.LastProjectPathTextList.ToList().Where(lastPath => lastPath == fileName))
                            {
                                warning += string.Format("工程专业目录名称 {0} 已经重复存在 \n\n", lastPath);
                            }

                        }
                    }
                    else
                    {
                        // A duplicate only adds a warning. No Item or folder is created for it.
                        warning += string.Format("目录：{0} 已经重复存在 \n\n", fileName);
                    }
                }
            }
            if (warning != "")
            {
                MessageBox.Show(warning);
            }
            return false;
        }

        /// <summary>
        /// Renames the 工程专业 Item whose path equals oldPath to fileNames[0], moves its folder to
        /// UserPath + GetValue(fileNames[0]), and stores that new folder path as the name. When the
        /// section has no Children, only the oldPath == newPath case updates the path attribute,
        /// with no folder move. It returns false only for an illegal or duplicate name; otherwise
        /// it returns true, even when no Item matched. fileNames must be non-empty.
        /// </summary>
        public bool ReNameDirectory(string oldPath, string newPath, List<string> fileNames)
        {
            var dictionary = GetDirectory(newPath);
            var newName = fileNames[0].Trim();
            if (dictionary != null)
            {
                // Same duplicate rule as CreateDirectory: the trimmed name is compared with the
                // stored path values.
                if (dictionary.Values.All(fileName => fileName != newName))
                {
                    if (!IsLegalName(newName, false))
                    {
                        MessageBox.Show(string.Format("目录：{0}的名字不能包含半角字符：\\/:*?\"<>|% 请重新输入！", fileNames[0]));
                        return false;
                    }
                    // SingleOrDefault throws InvalidOperationException if more than one Item has
                    // this path.
                    var element = GetElement("工程专业").Elements("Item").SingleOrDefault(e => e.Attribute("path").Value == oldPath);
                    if (element != null)
                    {
                        // The untrimmed fileNames[0] is stored, while the duplicate test above
                        // used the trimmed form.
                        element.Attribute("path").SetValue(fileNames[0]);
                        var d = new DirectoryInfo(element.Attribute("name").Value.Trim());
                        string value = GetValue(fileNames[0]);
                        // The path attribute is changed before the move. If MoveTo throws, for
                        // example because the target exists or the source folder is gone, the Item
                        // keeps the new path with the old name.
                        d.MoveTo(AppPath.UserPath.Path + value);
                        element.Attribute("name").SetValue(AppPath.UserPath.Path + value);
                    }
                }
                else
                {
                    MessageBox.Show(string.Format("目录：{0} 已经重复存在 ", fileNames[0]));
                    return false;
                }

            }
            else
            {
                if (oldPath == newPath)
                {
                    if (!IsLegalName(newName, false))
                    {
                        MessageBox.Show(string.Format("目录：{0}的名字不能包含半角字符：\\/:*?\"<>|% 请重新输入！", fileNames[0]));
                        return false;
                    }
                    var element = GetElement("工程专业").Elements("Item").SingleOrDefault(e => e.Attribute("path").Value == oldPath);
                    if (element != null)
                    {
                        element.Attribute("path").SetValue(fileNames[0]);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Returns false on the first forbidden character found. isFile true uses
        /// Path.GetInvalidFileNameChars, which includes directory separators on Windows. false uses
        /// Path.GetInvalidPathChars. Example: "a\b" is rejected as a file name but passes as a
        /// path. A null name throws NullReferenceException at Contains.
        /// </summary>
        private bool IsLegalName(string name, bool isFile = true)
        {
            if (isFile)
            {
                var fileNameInvalidChars = Path.GetInvalidFileNameChars();
                foreach (char c in fileNameInvalidChars)
                {
                    if (name.Contains(c + ""))
                    {
                        return false;
                    }
                }
                return true;
            }
            else
            {
                var fileNameInvalidChars = Path.GetInvalidPathChars();
                foreach (char c in fileNameInvalidChars)
                {
                    if (name.Contains(c + ""))
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Adds a 快捷菜单XMLClss Item unless one already has the same path; otherwise it shows a
        /// message and returns false. Only the path is checked, so a second Item with an existing
        /// name but a different path is accepted.
        /// </summary>
        public bool CreateRegedit(string path, string name)
        {
            // SingleOrDefault throws InvalidOperationException if two Items already share this
            // path.
            var element = GetElement("快捷菜单XMLClss").Elements("Item").SingleOrDefault(e => e.Attribute("path").Value == path);
            if (element == null)
            {
                var newElement = new XElement("Item", new XAttribute("path", path), new XAttribute("name", name));
                GetElement("快捷菜单XMLClss").Add(newElement);
                return true;
            }
            MessageBox.Show(@"该规则库已经存在，不能重复添加！请重新选择！");
            return false;

        }

        /// <summary>
        /// Matches by name attribute. Nothing checks whether newName is already used by another
        /// Item. SingleOrDefault throws if two Items share oldName.
        /// </summary>
        public bool ReNameRegedit(string oldName, string newName)
        {

            var element = GetElement("快捷菜单XMLClss").Elements("Item").SingleOrDefault(e => e.Attribute("name").Value == oldName);
            if (element != null)
            {
                element.Attribute("name").SetValue(newName);
                return true;

            }
            return false;
        }

        public bool DeleteRegedit(string name)
        {
            // Only the first Item with this name is removed. Any later Items with the same name
            // stay.
            var element = GetElement("快捷菜单XMLClss").Elements("Item").FirstOrDefault(e => e.Attribute("name").Value == name);
            if (element != null)
            {
                element.Remove();
                return true;
            }
            return false;
        }

        public bool ReplaceRegeditPath(string name, string value)
        {
            // The first Item with this name gets the new path. Unlike CreateRegedit, nothing
            // checks that another Item already uses this path.
            var element = GetElement("快捷菜单XMLClss").Elements("Item").FirstOrDefault(e => e.Attribute("name").Value == name);
            if (element != null)
            {
                element.Attribute("path").SetValue(value);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Moves the named Item so that it ends at position i of the list. Example with [A,B,C,D]:
        /// moving A to 2 removes A and inserts it after C, giving [B,C,A,D]. Moving D to 1 inserts
        /// it before B, giving [A,D,B,C]. Returns true also when the Item is already at i; returns
        /// false for an unknown name or an i outside 0..Count-1.
        /// </summary>
        public bool MoveRegedit(string name, int i)
        {
            var element = GetElement("快捷菜单XMLClss").Elements("Item").FirstOrDefault(e => e.Attribute("name").Value == name);
            var allElements = GetElement("快捷菜单XMLClss").Elements("Item").ToList();
            if (element != null && i >= 0 && i <= allElements.Count - 1)
            {
                // The index is taken from the snapshot before removal. Comparing it with i decides
                // before or after the target, so the moved Item lands exactly at i in both
                // directions.
                int index = allElements.IndexOf(element);
                var target = allElements[i];
                if (target != element)
                {
                    element.Remove();
                    if (index > i)
                    {
                        target.AddBeforeSelf(element);
                    }
                    else
                    {
                        target.AddAfterSelf(element);
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// 删除工程目录下的文件
        /// </summary>
        /// <param name="path">要删除的目录</param>
        /// <returns></returns>
        public bool DeleteProjectFile(string path)
        {
            // Recursive delete. Returns false when the folder is missing or the delete throws. Any
            // exception is reported as the folder being in use.
            var directory = new DirectoryInfo(path);
            if (directory.Exists)
            {
                try
                {
                    directory.Delete(true);
                    return true;
                }
                catch (Exception)
                {
                    MessageBox.Show(@"目录名\" + directory.Name + @"\下的子文件夹或文件正在被占用，不能删除");
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 删除工程专业目录下的文件
        /// </summary>
        /// <param name="path">要删除的目录</param>
        /// <returns></returns>
        public bool DeleteGcDirectory(List<ProjectInfo> infos, string path, List<string> fileNames)
        {
            // Refuses while infos still lists projects, then asks for confirmation. On Yes it
            // deletes the folder recursively and then removes the 工程专业 Item whose name equals the
            // temp prefix plus fileNames[0]. Because the folder is deleted first, a throw there
            // leaves the Item in place. Any exception in the block, including from the settings
            // lookup, gives the same "in use" message.
            var directory = new DirectoryInfo(path);
            if (directory.Exists)
            {
                if (infos.Any())
                {
                    MessageBox.Show("工程专业下必须删除目录下的所有工程,才能删除该目录!");
                    return false;
                }
                // An Item is removed only if its stored name attribute equals exactly this prefix
                // followed by fileNames[0].
                var tempDirPath = AppConfigManager.GetAppConfig().TempUserSettingPath + "temp\\";


                try
                {
                    //加装提醒是否确认删除
                    if (MessageBox.Show("确认删除工程专业目录吗?", AppUtility.GetAppName(), MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question, MessageBoxDefaultButton.Button1)
                            == DialogResult.Yes)
                    {

                        directory.Delete(true);
                        // Cast<XElement> throws InvalidCastException if Children holds comment or
                        // text nodes. The Remove extension copies the matches before removing
                        // them, so removing while filtering is allowed.
                        GetElement("工程专业").Nodes().Cast<XElement>().Where(item => item.Attribute("name").Value == tempDirPath + fileNames[0]).Remove();
                        return true;
                    }
                    return false;
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.ErrorMessage());
                    MessageBox.Show(@"目录名\" + directory.Name + @"\下的子文件夹或文件正在被占用，不能删除");
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 保存目录下文件顺序
        /// </summary>
        /// <param name="path">目录地址</param>
        /// <param name="fileNames">文件名</param>
        /// <returns></returns>
        public bool SaveOrderFile(string path, List<string> fileNames)
        {
            // Validates fileNames[0], then handles three cases. If the folder exists and a 工程专业
            // Item has name == path, it writes FileSetName into gc.xml and ProjectRoot into every
            // other .xml, and backs up non-temp folders. With no matching Item it delegates to
            // ReNameDirectory(path, path, fileNames). With no folder it shows a message box and
            // returns true.
            var directory = new DirectoryInfo(path);
            string newName = fileNames[0].Trim();
            if (!IsLegalName(newName, false))
            {
                MessageBox.Show(string.Format("目录：{0}的名字不能包含半角字符：\\/:*?\"<>|% 请重新输入！", fileNames[0]));
                return false;
            }
            if (directory.Exists)
            {
                var element = GetElement("工程专业").Elements("Item").FirstOrDefault(e => e.Attribute("name").Value == path);
                if (element != null)
                {
                    // gc.xml must exist with root ProjectInfo and a ProjectFileSet child, or
                    // XPathSelectElement returns null and SetAttributeValue throws.
                    var document = XDocument.Load(path + @"\gc.xml");
                    document.XPathSelectElement("ProjectInfo/ProjectFileSet").SetAttributeValue("FileSetName", fileNames[0]);
                    document.Save(path + @"\gc.xml", SaveOptions.None);
                    // Every other .xml must contain Document/EngineeringFileMark. The null test
                    // below covers only a missing ProjectRoot attribute, not a missing element.
                    foreach (var file in directory.GetFiles("*.xml").Where(file => "gc.xml" != file.Name))
                    {
                        var document2 = XDocument.Load(file.FullName);
                        var attribute = document2.XPathSelectElement("Document/EngineeringFileMark")
                                                 .Attribute("ProjectRoot");
                        if (attribute != null)
                        {
                            // The path is stored exactly as passed in, including any trailing
                            // separator.
                            attribute.SetValue(path);
                        }
                        document2.Save(file.FullName, SaveOptions.None);
                    }

                    // "TEMP" anywhere in the upper-cased full path, such as a folder under
                    // ...\Temp\..., skips the backup copy.
                    if (directory.FullName.ToUpper().IndexOf("TEMP", StringComparison.Ordinal) == -1)
                    {
                        // Expects path to end with a separator, and the final character is
                        // dropped. Example: "C:\x\A\" gives the backup folder "C:\x\A_" followed
                        // by a 12-digit yyMMddHHmmss stamp.
                        var path1 = path.Substring(0, path.Length - 1);
                        var src = path1 + "_" + DateTime.Now.ToString(@"yyMMddHHmmss");
                        var d = new DirectoryInfo(src);
                        if (!d.Exists)
                        {
                            d.Create();
                        }
                        var srcInfo = new DirectoryInfo(path);
                        // Only top-level files are copied. A file already present in the backup is
                        // not overwritten, and a copy error skips that file without stopping the
                        // loop.
                        foreach (var file in srcInfo.GetFiles())
                        {
                            try
                            {
                                var destFile = src + "\\" + file.Name;
                                var info = new FileInfo(destFile);
                                if (!info.Exists)
                                {
                                    file.CopyTo(destFile);
                                }
                            }
                            catch (Exception)
                            {
                            }

                        }
                    }
                    return true;

                }
                else
                {
                    return ReNameDirectory(path, path, fileNames);
                }

            }
            MessageBox.Show("工程目录或文件已经存在！");
            return true;
        }

        public void OpenSelectFile(string path)
        {
            // Process.Start with a folder path opens it through the shell. A missing folder is
            // silently ignored, unlike OpenFileDir.
            if (Directory.Exists(path))
            {
                System.Diagnostics.Process.Start(path);
            }
        }

        public List<ProjectInfo> GetProjectFile(string path, bool isShowChild, FilterParas filter, bool isDeep = false)
        {
            // IsGcPath and IsGcFilePath decide, together with isShowChild and isDeep, whether the
            // search is recursive.
            var isGc = IsGcPath(path);
            var isProject = IsGcFilePath(path);
            var projectInfos = new List<ProjectInfo>();
            var tzDirectory = new DirectoryInfo(path);
            IEnumerable<RaldaZa.Framework.Common.FileType> types;
            if (filter != null)
            {
                // TypeFilter is a space-separated list of extensions. Example ".gc .jd" keeps the
                // FileTypes whose GetExt is ".gc" or ".jd". The comparison is exact, so a file
                // with ".GC" does not match ".gc".
                types = RaldaZa.Framework.Common.EnumExtensions.GetAllSimpleItem<RaldaZa.Framework.Common.FileType>()
                        .Where(type => filter.TypeFilter.Split(' ').Contains(type.GetExt())).ToList();
            }
            else
            {
                types = new List<RaldaZa.Framework.Common.FileType>();
            }

            if (isShowChild || isGc || isProject || isDeep)
            {
                //若需要显示所有的节点或选择了一个工程目录则只需从所选目录搜寻所有文件
                Func<FileSystemInfo, bool> match;
                if (filter != null || isDeep)
                {
                    match = p => (p is DirectoryInfo || types.Any(ft => p.Extension == ft.GetExt()));
                }
                else
                {
                    match = p => (p is DirectoryInfo || types.Any(ft => p.Extension == ft.GetExt()));
                };

                // Folders always pass the predicate, so the recursion can walk them. Files pass
                // only with a listed extension. The result is then filtered by the list overload.
                var files = FileUtility.GetAllFiles(tzDirectory, match);
                projectInfos = GetProjectFile(files, filter, isDeep);
            }
            else
            {
                // With no filter, types is empty and nothing matches, so this branch returns an
                // empty list.
                Func<FileSystemInfo, bool> match = f => types.Any(ft => ft.GetExt() == f.Extension);
                // One level only: the entries inside each immediate subfolder. These results skip
                // the filter predicate and can include null for entries that ProjectInfo could not
                // read.
                projectInfos = (from directoryInfo in tzDirectory.GetDirectories()
                                from fileSystemInfo in directoryInfo.GetFileSystemInfos().Where(match)
                                select GetProjectInfo(fileSystemInfo, isDeep)).ToList();

            }
            return projectInfos;
        }

        /// <summary>
        /// Builds a ProjectInfo for each entry in parallel, and AsOrdered keeps the input order.
        /// With no filter every result is kept, including nulls. Otherwise a non-null result is
        /// kept when any of these holds: Apply "1" and isFitZy on GcZy, Apply "2", LinkbkBinding
        /// with LinkBk "1", or its FileName in AllInfo. Any exception shows a message and returns
        /// null.
        /// </summary>
        public List<ProjectInfo> GetProjectFile(List<FileSystemInfo> files, FilterParas filter, bool isDeep = false)
        {
            try
            {
                var projectInfos = files
                                   .AsParallel()
                                   .AsOrdered()
                                   .Select(fileInfo => GetProjectInfo(fileInfo, isDeep))
                                   .Where(p => filter == null || (p != null && ((filter.Apply == "1" && isFitZy(p, filter.GcZy) &&
                                                                   (filter.Apply == "1" || filter.PathFilter == null || p.FilePath.Contains(filter.PathFilter))) ||
                                                                  filter.Apply == "2" ||
                                                                  (p.LinkbkBinding && filter.LinkBk == "1")
                                                                  || (filter.AllInfo != null && filter.AllInfo.Contains(p.FileName)))));
                return projectInfos.ToList();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ErrorMessage());
                return null;
            }
        }
        /// <summary>
        /// Returns null instead of throwing when the ProjectInfo constructor fails, so one
        /// unreadable entry does not stop a listing.
        /// </summary>
        private ProjectInfo GetProjectInfo(FileSystemInfo fileInfo, bool isDeep = false)
        {
            try
            {
                return new ProjectInfo(fileInfo, isDeep);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Loads a ProjectInfo through AddFileHelper and sets its Path to the full path. Any
        /// exception gives null, and a null filePath also ends in null through the Path.GetFullPath
        /// call or the null project.
        /// </summary>
        public ProjectInfo GetProjectInfo(string filePath, bool isDeep = false)
        {
            try
            {
                if (filePath != null)
                    if (filePath.Contains("Temp/Temp.gc.xml"))
                    {
                        if (File.Exists(AppPath.UserPath.Path + "Temp/" + AppConstant.GeneralGcxmlName))
                            filePath = AppPath.UserPath.Path + "Temp/" + AppConstant.GeneralGcxmlName;
                    }
                var project = new AddFileHelper().GetProject(filePath);
                project.Path = Path.GetFullPath(filePath);
                return project;
            }

            catch (Exception ex)
            {
                return null;
            }

        }

        public static bool isFitZy(ProjectInfo info, string gczy)
        {
            // Exact match against the ';'-separated FileSetNames. Example: "安装;土建" fits "土建" but
            // not "土"; an empty or null list fits nothing.
            return !string.IsNullOrEmpty(info.FileSetNames) && info.FileSetNames.Split(';').Any(item => item == gczy);
        }

        public void OpenProjectFile(string path)
        {
            // Opens the file with its associated program through the shell. A missing file gives a
            // message box.
            if (File.Exists(path))
            {
                System.Diagnostics.Process.Start(path);
            }
            else
            {
                MessageBox.Show(@"所选择的文件不存在！");
            }
        }

        public void CreateProjectFile()
        {
            // Needs a selected navigation item. Its caption must be a key in DicProjectPathInTab,
            // or the indexer throws KeyNotFoundException.
            var app = AppDataContext.Current.MainPageView;
            if (app.NavigationPane.SelectedItem == null)
            {
                return;
            }
            var directoryPath = AppDataContext.Current.MainPageView.DicProjectPathInTab[app.NavigationPane.SelectedItem.Caption];
            var newPath = directoryPath + @"\" + AppConstant.GeneralGcxmlName;
            var gcTempFile = new GCTempLate();
            // A new template file is created as GeneralGcxmlName inside the selected folder. Its
            // catalogs are then cloned for the ribbon.
            gcTempFile.Create(newPath);
            var scenes = new List<ClGcScene>();
            var catalogs = new List<GcCatalog>();
            foreach (var item in gcTempFile.Gcml.Catalogs.ToList())
            {
                // A clone that is not a GcCatalog becomes null, but it is still added to the list
                // passed to FormatRibbon.
                var catalog = item.Clone() as GcCatalog;
                catalogs.Add(catalog);
                if (catalog != null)
                {
                    var clGcScene = catalog.Scene;
                    if (clGcScene != null)
                    {
                        var scene = item.Scene.Clone() as ClGcScene;
                        scenes.Add(scene);
                        catalog.Scene = scene;
                    }
                }
            }
            // Every collected scene is marked open before the navigation pane is cleared and the
            // ribbon is rebuilt from the cloned catalogs.
            scenes.ForEach(s => s.IsOpen = true);
            AppDataContext.Current.MainPageView.NavigationPane.Items.Clear();
            AppDataContext.Current.MainPageView.FormatRibbon(catalogs);

            AppDataContext.Current.ActiveClGcCatalogs =
                AppDataContext.Current.GCTempLate.Gcml.Catalogs.Cast<GcCatalog>().ToList();
        }

        /// <summary>
        /// Renames a project file or folder within its parent directory. It proceeds only when the
        /// name is a legal file name, the target does not exist and the target's Root reports
        /// IsVaildFile. It then moves the item, re-keys its tab, refreshes the accordion and, for
        /// the selected project, fires RenameProject. Otherwise a warning is shown and false is
        /// returned.
        /// </summary>
        public bool ReNameProjectFile(string path, string newName)
        {
            if (IsLegalName(newName, true))
            {
                Console.WriteLine(@"未提取获取目录的共通方法");
                // Example: "C:\p\old" with "new" gives "C:\p\new". A path without any backslash
                // makes LastIndexOf return -1, and Substring throws ArgumentOutOfRangeException.
                var destinDirPath = path.Substring(0, path.LastIndexOf("\\", StringComparison.Ordinal)) + "\\" +
                                    newName;
                FileSystemInfo d;
                IDocument info;
                // The extension test is made on the upper-cased target path and decides between
                // file handling (GCTempLate) and folder handling (FolderData).
                if (destinDirPath.ToUpper().EndsWith(AppPath.UserPath.GcxmlExt))
                {
                    d = new FileInfo(destinDirPath);
                    info = new GCTempLate(destinDirPath);
                }
                else
                {
                    d = new DirectoryInfo(destinDirPath);
                    info = new FolderData(destinDirPath);
                }
                if (!d.Exists && info.Root.IsVaildFile)
                {
                    var dic = AppDataContext.Current.MainPageView.DicProjectPathInTab;
                    var file = new FileInfo(path);
                    var directory = new DirectoryInfo(path);

                    // path must be a key in DicProjectPathInTab, or this indexer throws before the
                    // later ContainsKey test.
                    var tabPage = dic[path];
                    if (file.Exists || directory.Exists)
                    {
                        if (path.ToUpper().EndsWith(AppPath.UserPath.GcxmlExt))
                        {
                            file.MoveTo(destinDirPath);
                        }
                        else
                        {
                            directory.MoveTo(destinDirPath);
                        }

                        tabPage.Caption = newName;
                        tabPage.Hint = destinDirPath;
                        // The same tab page is re-added under the new path, so later lookups by
                        // the new path find it.
                        if (dic.ContainsKey(path))
                        {
                            dic.Remove(path);
                            dic.Add(destinDirPath, tabPage);
                        }
                        // Only a renamed project file that is the currently selected project
                        // triggers RenameProject and updates SelectedProPath.
                        if (path.ToUpper().EndsWith(AppPath.UserPath.GcxmlExt) && path == AppDataContext.Current.SelectedProPath)
                        {
                            AppDataContext.Current.Invoke("RenameProject", destinDirPath);
                            AppDataContext.Current.SelectedProPath = destinDirPath;
                        }
                    }
                    AppDataContext.Current.MainPageView.AccordionControl.Refresh();
                    return true;
                }
                MessageBox.Show(
                    GlobalConstant.getGlobalConstant().WarningList.Warning0017010027
                    );
                return false;
            }
            MessageBox.Show(string.Format("文件：{0}的名字不能包含半角字符：\\/:*?\"<>|% 请重新输入！", newName));
            return false;
        }

        /// <summary>
        /// The copy target is always UserPath\Temp\newName plus GcxmlExt. A Wzf archive is unpacked
        /// there and returns true only when the unpacked file exists and is valid. A path without
        /// an extension is copied as a folder and returns true. Everything else returns false, and
        /// any error shows a message and returns false.
        /// </summary>
        public bool CopyProjectFile(string path, string newName)
        {

            try
            {
                Console.WriteLine(@"未提取获取目录的共通方法");
                var destinDirPath = AppPath.UserPath.Path + @"Temp\" + newName + AppPath.UserPath.GcxmlExt;
                if (!string.IsNullOrEmpty(path) &&
                    path.ToUpper().EndsWith(AppPath.UserPath.WzfExt) &&
                    !string.IsNullOrEmpty(newName))
                {
                    try
                    {
                        FileInfo excelFile = null;
                        List<FileInfo> dBsolutePaths = null;
                        // Also writes an Excel settings file at UserPath\Temp\杂项\<newName>计算文件设置
                        // plus ExcelExt. Any exception during unpacking is reported as a name
                        // clash.
                        AddFileHelper.ReadWzfUnzipFile(path, string.Format("{0}{1}{2}", AppPath.UserPath.Path, @"Temp\杂项\",
                                                                    newName + "计算文件设置" + AppPath.UserPath.ExcelExt), out excelFile, out dBsolutePaths, newName);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("解压过程发生重名，请关闭或重复操作");
                        return false;
                    }

                    var file = new FileInfo(AppPath.UserPath.Path + @"Temp\" + newName + AppPath.UserPath.GcxmlExt);
                    if (!file.Exists)
                    {
                        MessageBox.Show("不是正确格式的耐思计算文件！请重新选择！");
                        return false;
                    }

                    var info = new GCTempLate(destinDirPath);
                    if (info.Root.IsVaildFile)
                    {
                        return true;
                    }
                }
                // Path.GetExtension returns "" only for names without a dot. A folder named "a.b"
                // therefore counts as having an extension and is not copied.
                if (Path.GetExtension(path) == string.Empty)
                {
                    FolderUtility.Copy(path, destinDirPath);
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show("发生错误\n【" + ex.Message + "】");
                return false;
            }
        }

        /// <summary>
        /// 导入（复制）工程文件
        /// </summary>
        /// <param name="path"></param>
        /// <param name="fugaiList"></param>
        /// <param name="spcName"></param>
        /// <returns></returns>
        public List<string> ImportProjectFile(string path, List<string> fugaiList, string spcName)
        {
            // Two routes. A Wzf archive, with a selected major and a non-empty spcName, is
            // unpacked into UserPath\Temp, and each recognised file is copied, classified and
            // moved. The names actually placed are returned, and the archive and Temp contents are
            // deleted afterwards. Any other input goes through TransFile. Any exception shows a
            // message with stack trace and returns null.
            var resultList = new List<string>();
            try
            {
                var autoClassify = false;        //默认文件不归类
                var autoClassifyAsked = false;   //默认文件没问过
                var pageSelect = new FrmSelectZygl();

                // The major comes from SelectResultGCZY of a new FrmSelectZygl. When it is empty,
                // the archive route is skipped and the TransFile route runs.
                if (path.ToUpper().EndsWith(AppPath.UserPath.WzfExt) &&
                 !string.IsNullOrEmpty(pageSelect.SelectResultGCZY) &&
                 !string.IsNullOrEmpty(spcName))
                {

                    var gcTzHelper = new GcTzHelper(AppPath.UserPath.GcTzSettingsFilePath);
                    var tmplist = new List<XDocument>();
                    foreach (var cl in AppDataContext.Current.ActiveClGcCatalogs)
                    {
                        var doc = BuildJskjLib(cl.Scene.Document);
                        if (doc != null)
                        {
                            tmplist.Add(doc);
                        }
                    }
                    //返回工程目录
                    var zyPathDic = gcTzHelper.GetDirectory((AppPath.UserPath.Path + AppPath.UserPath.ProjectPagePath).Replace(@"Miconos\Users", @"Miconos\Setting"));

                    //判断目标目录的专业迁移文件夹是否存在该选择的专业
                    var dname = GetValue(pageSelect.SelectResultGCZY);
                    // The selected major must map through GetValue to one of the stored 工程专业 path
                    // values. Otherwise the import stops with a message and returns null.
                    if (zyPathDic.Values.All(item => item != dname))
                    {
                        MessageBox.Show(@"当前工程目录下没有" + pageSelect.SelectResultGCZY + @"目录，无法导入需要选择其它专业！");
                        return null;
                    }


                    {
                        // The first active catalog drives the unpacking. An empty list throws
                        // here, and the outer catch turns that into a null result.
                        var catalog = AppDataContext.Current.ActiveClGcCatalogs[0];
                        var src = new FileInfo(path);

                        var destDic = ((AppPath.UserPath.Path + @"Temp\"));


                        var path1 = string.Format("{0}{1}", AppPath.UserPath.Path, @"Temp\");
                        var dirtempzy = new DirectoryInfo(path1);

                        AddFileHelper.JLBaseFindSolutionPath(catalog.File.FullPath, out var CurrentFileUnzipedNames, out var excelFile, out var dBsolutePaths, out _, dirtempzy, src);

                        var pathlj = new DirectoryInfo(path1);
                        var fileInfos = pathlj.GetFiles();
                        foreach (var fileInfo in fileInfos)
                        {
                            var extension = fileInfo.Extension;
                            string dest;
                            if (extension == ".gc" || extension == ".jd" || extension == ".ad" || extension == ".bb" ||
                                extension == ".sb")
                            {
                                // Example: spcName "A" and unpacked X.gc give Temp\A.gc. An
                                // existing file of that name is deleted first, so File.Copy does
                                // not throw.
                                dest = destDic + spcName + Path.GetExtension(fileInfo.FullName);
                                if (File.Exists(dest))
                                {
                                    File.Delete(dest);
                                }
                                //复制文件内容
                                File.Copy(fileInfo.FullName, dest);
                            }
                            else
                            {
                                continue;
                            }

                            var tempInfo = new FileInfo(dest);
                            var projectRoot = "";
                            var dest2 = "";
                            // leibiebian fills projectRoot and dest2, the final location, from the
                            // major dictionary. Both are used below.
                            AddFileHelper.leibiebian(tempInfo, zyPathDic, gcTzHelper, extension, dirtempzy, out projectRoot, out dest2);
                            // .sb files are not opened as XML. The other types get
                            // ClearGljhFile/@ProjectRoot set to the unpack folder's name whenever
                            // projectRoot is non-empty.
                            if (extension != ".sb")
                            {
                                var document = XDocument.Load(tempInfo.FullName);
                                Debug.Assert(document.Root != null, "document.Root != null");
                                var clearGljhElement = document.Root.Element(@"ClearGljhFile");

                                if (clearGljhElement != null && !string.IsNullOrEmpty(projectRoot))
                                    clearGljhElement.SetAttributeValue(@"ProjectRoot", dirtempzy.Name);
                                document.Save(tempInfo.FullName, SaveOptions.None);
                            }

                            var noRepeatname = string.Empty;
                            if (tempInfo.Name.Length > 0 && dest2.Length > 0)
                            {
                                // autoClassify only ever changes from false to true. Once a .gc
                                // file sets it, it stays set for the remaining files of this
                                // import.
                                var autoClassify2 = !autoClassifyAsked
                                                     && fileInfo.Extension.Contains(".gc");
                                autoClassify = autoClassify || autoClassify2;
                                noRepeatname =
                                    GlobalFileSystemFunction.QueryNoRepeatFileName(
                                        Path.GetFileNameWithoutExtension(tempInfo.Name),
                                        Path.GetDirectoryName(tempInfo.FullName), autoClassify, dest2,
                                        fileInfo.Extension, fugaiList.ToArray());
                            }
                            // An empty name, whether from an empty dest2 or from
                            // QueryNoRepeatFileName, skips the move and leaves the file out of the
                            // result.
                            if (noRepeatname == string.Empty)
                                continue;
                            var s = Path.GetExtension(tempInfo.FullName).ToUpper();
                            // The file is moved to dest2 unless dest2 is the same path, is empty,
                            // or the upper-cased extension equals SbbExt or BbExt.
                            if (dest2 != dest && s != AppPath.UserPath.SbbExt && s != AppPath.UserPath.BbExt && dest2 != "")
                                File.Move(dest, dest2);

                            //传递已复制过的文件的名称
                            resultList.Add(noRepeatname);
                        }
                    }

                    var srcDir = new DirectoryInfo(path1);
                    // The source archive is deleted before the Temp cleanup. Directory.Delete
                    // without recursion throws if a subfolder remains, and the catch then returns
                    // null after the archive is already gone.
                    File.Delete(path);
                    foreach (var file in srcDir.GetFiles())
                    {
                        File.Delete(file.FullName);
                    }
                    srcDir.Delete();
                    foreach (var xd in tmplist)
                    {
                        xd.Save(xd.Root.Attribute("File").Value);
                    }
                    return resultList;

                }


                var job = CollectionThreadSwitcher.Default.CreateJob();
                // The non-archive route: TransFile(path) is run through a CollectionThreadSwitcher
                // job and its results are collected into a list.
                var result = job.AsEnumerable(GcTzHelper.TransFile(path)).ToList();

                return result;
            }

            catch (Exception ex)
            {
                MessageBox.Show("发生错误\n【" + ex.Message + "】" + ex.StackTrace);
                return null;
            }
        }

        /// <summary>
        /// Plain holder pairing a source path and FileType with a destination path and DzVersion.
        /// </summary>
        internal class TranfFileToDocItem
        {
            internal string SrcPath { get; set; }
            internal RaldaZa.Framework.Common.FileType SrcFileType { get; set; }
            internal string DestPath { get; set; }
            internal string DzVersion { get; set; }
        }

        /// <summary>
        /// 因为导入时的文件夹选择窗口和保存窗口不一样需要修改路径
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        private string GetNewImportPath(string path)
        {
            // Example: "D:\in\A.wzf" becomes UserDataPath\A, with the extension dropped. A null
            // path gives null.
            if (path != null)
            {
                var fi = new FileInfo(path);

                var fileName = Path.GetFileNameWithoutExtension(fi.FullName);
                return Path.Combine(AppPath.UserPath.UserDataPath, fileName);
            }
            return null;
        }

        public void ExportProjectFile(string filePath)
        {
            if (File.Exists(filePath))
            {
                // The file's own path is passed as the export location, together with a
                // one-element list of the same path.
                ExportProjectFile(filePath, new[] { filePath });
            }
            else
            {
                MessageBox.Show(@"所选择的文件不存在！");
            }
        }

        /// <summary>
        /// 复导出选中文件
        /// </summary>
        /// <param name="exportPath">导出规则库位置</param>
        /// <param name="filePaths">选中文件位置</param>
        public void ExportProjectFile(string exportPath, string[] filePaths)
        {
            // Empty input does nothing. A single Gcx file goes to ExportWzfProjectFile. A single
            // Other, Zip, Wzf or Dir file does nothing, and any other single type goes to
            // ExportCommonFile. Two or more paths go to ExportCommonFiles.
            switch (filePaths.Length)
            {
                case 0:
                    break;
                case 1:
                    var filePath = filePaths[0];
                    var gcFile = new GcFile(filePath);
                    switch (gcFile.FileType)
                    {
                        case ProjectFileType.Other:
                            break;
                        case ProjectFileType.Zip:
                            break;
                        case ProjectFileType.Wzf:
                            break;
                        case ProjectFileType.Dir:
                            break;
                        case ProjectFileType.Gcx:
                            ExportWzfProjectFile(gcFile);
                            break;
                        default:
                            ExportCommonFile(filePath, exportPath);
                            break;
                    }
                    break;
                default:
                    ExportCommonFiles(filePaths, exportPath);
                    break;
            }
        }

        public void ExportProjectPageFile(string[] filePaths)
        {

            var projectFilePages = new List<string>();
            // The Where runs lazily on each step, so it sees paths added earlier in the loop. It
            // only filters out repeats when the inputs are already full paths, because the list
            // holds FullName values.
            foreach (var filePath in filePaths.Where(filePath => !projectFilePages.Contains(filePath)))
            {
                var file = new FileInfo(filePath);
                // Existing GcxmlExt files are taken as files, and any other existing path is taken
                // as a folder. Missing paths are dropped.
                if (filePath.ToUpper().EndsWith(AppPath.UserPath.GcxmlExt) && file.Exists)
                {
                    projectFilePages.Add(file.FullName);
                    continue;
                }
                var directoryInfo = new DirectoryInfo(filePath);
                if (directoryInfo.Exists)
                {
                    projectFilePages.Add(directoryInfo.FullName);
                }
            }
            // filePaths[0] is passed together with the collected list. An empty array throws
            // IndexOutOfRangeException here.
            WzfZipHelper.ZipWzfDocument(filePaths[0], projectFilePages);
        }

        /// <summary>
        /// 打开文件夹
        /// </summary>
        public bool OpenFileDir(string path)
        {
            if (Directory.Exists(path))
            {
                Process.Start(path);
                return true;
            }
            MessageBox.Show("找不到指定的路径：" + path);
            return false;
        }

        public List<ColumnHeader> GetProjectListColumns()
        {
            var result = new List<ColumnHeader>();
            var groupControl = AppDataContext.Current.MainPageView.groupControlFileListTitle;
            // One header per child control of the title group, in control order. The name is
            // derived by GcMlGgExtractor from the control's name, and text and width are copied
            // from the control.
            for (var i = 0; i <= groupControl.Controls.Count - 1; i++)
            {
                var control = groupControl.Controls[i];
                var columnHeader = new ColumnHeader
                                   {
                                           Name = GcMlGgExtractor.GetGcTzNameFromControlName(groupControl.Controls[i].Name),
                                           Text = control.Text,
                                           Width = control.Width,
                                           Tag = 1 //在此处做一个标记：代表“此ColumnHeader是工程条件和要求的ColumnHeader”
                                   };
                result.Add(columnHeader);
            }
            return result;
        }

        public static List<GcTzRadioButton> GetRadioButtons()
        {
            var result = new List<GcTzRadioButton>();
            var groupControl = AppDataContext.Current.MainPageView.groupControlFileListTitle;
            for (var i = 0; i <= groupControl.Controls.Count - 1; i++)
            {
                // Only RadioButton children are returned. Selected mirrors Checked, and Element
                // holds the control name.
                if (groupControl.Controls[i] is RadioButton)
                {
                    var control = groupControl.Controls[i] as RadioButton;
                    if (control != null)
                    {
                        var radio = new GcTzRadioButton { Selected = control.Checked, Element = control.Name };
                        result.Add(radio);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 判断该归类文件是否已经带了解码库，如果没有则导入
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        private bool IsAddTzjsgz20240501(Stream input)
        {
            // Reads entries from the stream's current position and returns true on the first entry
            // whose full name matches exactly. The comparison is case-sensitive and uses '/' as
            // separator.
            using (var reader = new ZipInputStream(input))
            {
                ZipEntry entry;
                while ((entry = reader.GetNextEntry()) != null)
                {
                    if (entry.Name == "招标规则设置[赋值]/新版清单(2015).wzfZIP")
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 根据wzf获得默认输入压缩包后缀
        /// </summary>
        /// <param name="ext"></param>
        /// <returns></returns>
        private string GetWxTransExt(string ext)
        {
            try
            {
                // Example: ".gc" maps to GcwxExt. An unknown or differently cased key such as
                // ".GC" or ".xyz", and a null key, throw inside the try and fall back to WzfExt.
                var dic = new Dictionary<string, string>();
                dic.Add(".gc", AppPath.UserPath.GcwxExt);
                dic.Add(".bz", AppPath.UserPath.BzbwxExt);
                dic.Add(".jd", AppPath.UserPath.JdwxExt);
                dic.Add(".ad", AppPath.UserPath.AdwxExt);
                dic.Add(".ce", AppPath.UserPath.SbwxExt);
                dic.Add(".cb", AppPath.UserPath.CbbwxExt);
                dic.Add(".zs", AppPath.UserPath.ZsbwxExt);
                dic.Add(".bb", AppPath.UserPath.BbwxExt);
                dic.Add(".sb", AppPath.UserPath.SbbwxExt);
                dic.Add(".jb", AppPath.UserPath.JbwxExt);
                dic.Add(".ml", AppPath.UserPath.MlbwxExt);
                return dic[ext];
            }
            catch (Exception ex)
            {
                return AppPath.UserPath.WzfExt;
            }
        }
        #region 获取【清单特征值】按钮事件之筛选出系统中最相近的一项清单特征（>0.86）中所有信息
        /// <summary>
        /// 获取筛选出系统中最相近的一项清单特征（>0.8）中所有信息
        /// </summary>
        /// <param name="feature">工作内容</param>
        /// <param name="JskjLibrary">指定且配置好了的清单库</param>
        /// <param name="catalog">清单目录Model</param>
        /// <returns></returns>
        public static JskjInfo2 GetJskjInfoByFeature(string feature, XDocument JskjLibrary, GcCatalog catalog)
        {
            List<EnvItemList> zbElement = new List<EnvItemList>();
            foreach (var variable in catalog.Scene.Document.EnvVariables)
            {
                // Keys are matched by Contains rather than equality. When several keys match, the
                // last one in enumeration order wins.
                if (variable.Key.Contains(EnvKeys.EK_03_预算书JSON规则配置.ToString()))
                {
                    zbElement = variable.Value;
                }
            }
            if (zbElement.Any(x => x.Value.Contains("解码库：清单检测供应商配置")))
            {
                var path = AppPath.UserPath.SetupPath + "/Settings/清单规则定制.xml";

                var xml = XDocument.Load(path);

                if (xml.XPathSelectElement("/设置/清单规则/Clbjgz") == null)
                {
                    return GetJskjInfoByFeatureForXml(feature, JskjLibrary, catalog);
                }


                byte[] clbjgzcode = Convert.FromBase64String(xml.XPathSelectElement(@"/设置/清单规则/Clbjgz").Value);

                if (clbjgzcode == null)
                {
                    return GetJskjInfoByFeatureForXml(feature, JskjLibrary, catalog);
                }

                return GetJskjInfoByFeatureForXml(feature, JskjLibrary, catalog);
            }
            return GetJskjInfoByFeatureForXml(feature, JskjLibrary, catalog);
        }
        #endregion
        public static string GetCaptionByKey(XDocument xml, string key)
        {
            // 返回的字符串
            string returnString = "";
            // Searches Model/ErrorList/Error first and Model/MessageList/Message second, each
            // stopping at its first Key match. A Message match overrides an Error match, and no
            // match gives "". Missing elements or attributes throw NullReferenceException.
            var modelElement = xml.Root.Element("Model");
            var errorList = modelElement.Element("ErrorList");
            // 获取该变量下拉列表所有值
            var errors = errorList.Elements("Error");
            // 遍历下拉列表所有值
            foreach (var error in errors)
            {
                // 值
                var errorKey = error.Attribute("Key");
                // 判断是否变量是否相等
                if (errorKey.Value.Equals(key))
                {
                    var errorCaption = error.Attribute("Caption");
                    returnString = errorCaption.Value;
                    break;
                }
            }

            var messageList = modelElement.Element("MessageList");
            // 获取该变量下拉列表所有值
            var messages = messageList.Elements("Message");
            // 遍历下拉列表所有值
            foreach (var message in messages)
            {
                // 值
                var messageKey = message.Attribute("Key");
                // 判断是否变量是否相等
                if (messageKey.Value.Equals(key))
                {
                    var messageCaption = message.Attribute("Caption");
                    returnString = messageCaption.Value;
                    break;
                }
            }
            return returnString;
        }
        /// <summary>
        /// 获取默认信息
        /// </summary>
        /// <param name="catalog">清单目录Model</param>
        /// <returns></returns>

        public static JskjInfo3 GetDefaultJskjInfo(GcCatalog catalog)
        {
            // Returns a result with all flags false and empty collections when the library, its
            // root or its Model element is missing. Otherwise it fills DecoLibDefValue and the
            // similarity threshold.
            XDocument jsDoc = BuildJskjLib(catalog.Scene.Document);
            JskjInfo3 result = new JskjInfo3()
            {
                KdjsInfo = new KdjsInfo()
                {
                    IsExistJskj = false,
                    OldScore = 0d,
                    NewScore = 0d
                },
                IsExistMbbSettings = false,
                Mbbs = new SortedDictionary<string, List<KeyValuePair<string, double>>>(),
                IsExistMbbLJType = false,
                MbbLjTypes = new SortedDictionary<string, string>()
            };
            XElement rootElement = jsDoc != null ? jsDoc.Root : null;
            if (rootElement == null)
            {
                return result;
            }
            var modelElement = rootElement.Element("Model");
            if (modelElement == null)
            {
                return result;
            }

            #region 获取无匹配项时返回的默认解码库
            // BasProps/DecoLibDef and its Value attribute must exist. Unlike the root and Model
            // checks above, a missing one throws NullReferenceException.
            var basPropsElement = modelElement.Element("BasProps");
            // 返回默认解码库
            string decoLibDefValue = GetCaptionByKey(jsDoc, basPropsElement.Element("DecoLibDef").Attribute("Value").Value);

            result.KdjsInfo.DecoLibDefValue = decoLibDefValue;
            #endregion

            #region 获取相似度阈值
            var bztzVarsElement = modelElement.Element("BztzVars");
            double threshold = Convert.ToDouble(bztzVarsElement.Element("Threshold").Attribute("Value").Value) / 100;
            result.KdjsInfo.NewScore = threshold;
            #endregion
            return result;
        }

        private bool IsValidProject(ProjectInfo info)
        {
            return true;
        }
    }
}
