using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using RaldaZa.Framework.Core.Serialization.Json;

namespace RaldaZa.QD2013.ProjectManager.Forms
{
    /// <summary>
    /// An entry of the project manager's folder database (the Tag of a tb_dir row): a folder or a
    /// project file, as the list shows it.
    /// </summary>
    public class ProjectInfo
    {
        public ProjectInfo()
        {
        }

        public ProjectInfo(string name, string code, string remark, string createTime, string path, string ratNumber, string company, int imgIndex)
        {
            Name = name;
            Code = code;
            Remark = remark;
            CreateTime = createTime;
            Path = path;
            RatNumber = ratNumber;
            Company = company;
            ImgIndex = imgIndex;
        }

        public string Name { get; set; } = "";
        public string Code { get; set; } = "";
        public string Remark { get; set; } = "";
        public string CreateTime { get; set; } = "";
        /// <summary>The folder a project file is filed in (written before Path: the list finds a file's row by both).</summary>
        public int DirId { get; set; }
        public string Path { get; set; } = "";
        public string RatNumber { get; set; } = "";
        public string Company { get; set; } = "";
        /// <summary>The list icon: 0 a folder, else the file's kind (GetProjectImageIndexByExt).</summary>
        public int ImgIndex { get; set; }
        public int Sort { get; set; }
        public string LaborType { get; set; } = "";
        public string CostType { get; set; } = "";
        public string ProjectCost { get; set; } = "";
    }

    /// <summary>
    /// The kinds of file the project manager lists, by extension.
    /// </summary>
    public enum FileType
    {
        Other,
        EDir,
        ProjectSx,
        ProjectXh,
        ProjectXh2,
        ProjectLink,
        RateExt,
        RatePackageExt,
        WbFile,
    }

    /// <summary>
    /// Path helpers of the project manager.
    /// </summary>
    public static class ProjectFileExtensions
    {
        /// <summary>
        /// The file's kind: a folder (no extension), the program's project file (.gcwj) and the
        /// .cxgclsx project as ProjectSx, .cxgclxh/.cxgclxh2 projects, .dir project links, .gsxx
        /// outside ration files (WbFile), .cxgcl rate files and .cxgczcx rate packages.
        /// </summary>
        public static FileType GetFileTypeByExt(this string path)
        {
            string ext = Path.GetExtension(path ?? "").ToLowerInvariant();
            switch (ext)
            {
                case "":
                    return FileType.EDir;
                case RaldaZa.QD2013.Model.FileExtension.Document_Ex:
                case ".cxgclsx":
                    return FileType.ProjectSx;
                case ".cxgclxh":
                    return FileType.ProjectXh;
                case ".cxgclxh2":
                    return FileType.ProjectXh2;
                case ".dir":
                    return FileType.ProjectLink;
                case ".gsxx":
                    return FileType.WbFile;
                case ".cxgcl":
                    return FileType.RateExt;
                case ".cxgczcx":
                    return FileType.RatePackageExt;
                default:
                    return FileType.Other;
            }
        }

        /// <summary>The list icon index of an extension (as ProjectManagerFrm1.GetProjectImageIndexByExt).</summary>
        public static int GetFileTypeIndexByExt(this string ext)
        {
            switch (ext)
            {
                case ".folderLink":
                    return 0;
                case ".cxgclsx":
                    return 1;
                case ".cxgclxh":
                case ".cxgcl.txt":
                    return 5;
                case ".gsxx":
                case ".txt":
                    return 4;
                case ".cxgczcx":
                case ".js":
                    return 3;
                default:
                    return 7;
            }
        }

        /// <summary>"isOpen" when the file is open in the program, else "".</summary>
        public static string GetOpenType(this string path)
        {
            AppWorkspace app = Global.AppWorkspace;
            if (app == null || app.DataProvider == null || string.IsNullOrEmpty(path))
                return "";
            string full = Path.GetFullPath(path);
            return app.DataProvider.DocumentWorkspaces.Values.Any(w => w.Document != null && !string.IsNullOrEmpty(w.Document.FullPath)
                && string.Equals(Path.GetFullPath(w.Document.FullPath), full, StringComparison.OrdinalIgnoreCase)) ? "isOpen" : "";
        }

        /// <summary>Every file under the folder (none when it is missing).</summary>
        public static IEnumerable<string> GetAllSubDir(this string dir)
        {
            return Directory.Exists(dir) ? Directory.GetFiles(dir, "*", SearchOption.AllDirectories) : new string[0];
        }

        /// <summary>The extension without its dot ("" when none).</summary>
        public static string FileExt(this string path)
        {
            return Path.GetExtension(path ?? "").TrimStart('.');
        }

        /// <summary>The folder name before the last one of a path.</summary>
        public static string GetSecondDir(this string path)
        {
            string[] parts = path.TrimEnd('\\', '/').Split('\\', '/');
            return parts.Length >= 2 ? parts[parts.Length - 2] : "";
        }

        /// <summary>The text after the first occurrence of start (all of it when start is missing).</summary>
        public static string GetSubStringByStart(this string text, string start)
        {
            int i = text.IndexOf(start, StringComparison.Ordinal);
            return i < 0 ? text : text.Substring(i + start.Length);
        }

        public static DataRow GetFirstRow(this DataRow[] rows)
        {
            return rows == null || rows.Length == 0 ? null : rows[0];
        }

        /// <summary>The node and every node under it.</summary>
        public static IEnumerable<TreeNode> GetAllNodesByLastExpand(this TreeNode node)
        {
            return new[] { node }.Concat(node.GetSubAllByLastExpand());
        }

        /// <summary>Every node under the node.</summary>
        public static IEnumerable<TreeNode> GetSubAllByLastExpand(this TreeNode node)
        {
            return node.Nodes.Cast<TreeNode>().SelectMany(GetAllNodesByLastExpand).ToList();
        }
    }

    /// <summary>
    /// The project manager's folder database: one table tb_dir, kept in MyProject/工程目录.xml
    /// under the working folder. Rows: the folders (CatTypeNum 1) with their ParentId, and the
    /// project files filed in them (CatTypeNum 0); Tag holds the entry (ProjectInfo) as JSON. Two
    /// root folders are made with the file: 我的工程 (QDConfig.ProjectDirId) and 我的方案
    /// (QDConfig.SchemeDirId).
    /// </summary>
    public static class ProjectDirBll
    {
        public const int FolderKind = 1;
        public const int FileKind = 0;

        private static DataTable _table;
        private static string _loadedFile;

        public static string DbFile
        {
            get { return Path.Combine(QDConfig.WPath, "MyProject", "工程目录.xml"); }
        }

        private static DataTable Table
        {
            get
            {
                if (_table != null && _loadedFile == DbFile)
                    return _table;
                _loadedFile = DbFile;
                _table = NewTable();
                if (File.Exists(_loadedFile))
                {
                    _table.ReadXml(_loadedFile);
                }
                else
                {
                    AddRoot(QDConfig.ProjectDirId, "我的工程");
                    AddRoot(QDConfig.SchemeDirId, "我的方案");
                    Save();
                }
                return _table;
            }
        }

        internal static DataTable NewTable()
        {
            DataTable t = new DataTable("tb_dir");
            t.Columns.Add("Id", typeof(int));
            t.Columns.Add("ParentId", typeof(int));
            t.Columns.Add("Name", typeof(string));
            t.Columns.Add("Text", typeof(string));
            t.Columns.Add("Code", typeof(string));
            t.Columns.Add("Remark", typeof(string));
            t.Columns.Add("Tag", typeof(string));
            t.Columns.Add("CatTypeNum", typeof(int));
            t.Columns.Add("CreateTime", typeof(DateTime));
            t.Columns.Add("Sort", typeof(int));
            t.Columns.Add("TbName", typeof(string)).DefaultValue = "tb_dir";
            return t;
        }

        private static void AddRoot(int id, string name)
        {
            DataRow r = _table.NewRow();
            r["Id"] = id;
            r["ParentId"] = 0;
            r["Name"] = r["Text"] = name;
            r["Code"] = r["Remark"] = "";
            r["Tag"] = JsonHelper.ModelToJson(new ProjectInfo(name, "", "", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "", "", "", 0));
            r["CatTypeNum"] = FolderKind;
            r["CreateTime"] = DateTime.Now;
            r["Sort"] = id;
            _table.Rows.Add(r);
        }

        private static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(_loadedFile));
            _table.WriteXml(_loadedFile, XmlWriteMode.WriteSchema);
        }

        internal static int NextId()
        {
            return Table.Rows.Cast<DataRow>().Select(r => (int)r["Id"]).DefaultIfEmpty(0).Max() + 1;
        }

        private static DataRow Find(int id)
        {
            return Table.Rows.Cast<DataRow>().FirstOrDefault(r => (int)r["Id"] == id);
        }

        private static DataTable Copy(IEnumerable<DataRow> rows)
        {
            DataTable t = NewTable();
            foreach (DataRow r in rows.OrderBy(r => r["Sort"] is int s ? s : 0))
                t.ImportRow(r);
            return t;
        }

        /// <summary>The rows under the folders (at any depth).</summary>
        private static IEnumerable<DataRow> Below(ICollection<int> ids)
        {
            List<DataRow> result = new List<DataRow>();
            HashSet<int> parents = new HashSet<int>(ids);
            while (parents.Count > 0)
            {
                List<DataRow> children = Table.Rows.Cast<DataRow>().Where(r => parents.Contains((int)r["ParentId"]) && !result.Contains(r)).ToList();
                result.AddRange(children);
                parents = new HashSet<int>(children.Select(r => (int)r["Id"]));
            }
            return result;
        }

        /// <summary>
        /// The folder rows of the given kinds in the tree of the list shown (1: under 我的工程,
        /// 2: under 我的方案), its root included.
        /// </summary>
        public static DataTable GetDirListByType(int[] catTypes, int catTypeNum)
        {
            int root = catTypeNum == 2 ? QDConfig.SchemeDirId : QDConfig.ProjectDirId;
            IEnumerable<DataRow> tree = new[] { Find(root) }.Where(r => r != null).Concat(Below(new[] { root }));
            return Copy(tree.Where(r => catTypes.Contains((int)r["CatTypeNum"])));
        }

        public static DataRow GetEntity(int id)
        {
            return Find(id);
        }

        public static DataRow GetEntityWithTbName(int id, string tbName)
        {
            DataRow r = Find(id);
            return r != null && (string)r["TbName"] == tbName ? r : null;
        }

        /// <summary>The row's entry, its Sort from the row; null when there is no such row.</summary>
        public static ProjectInfo GetEntity(int id, out string tbName)
        {
            DataRow r = Find(id);
            tbName = r == null ? null : r["TbName"].ToString();
            if (r == null)
                return null;
            ProjectInfo info = JsonHelper.JsonToModel<ProjectInfo>(r["Tag"].ToString()) ?? new ProjectInfo { Name = r["Name"].ToString() };
            info.Sort = r["Sort"] is int s ? s : 0;
            return info;
        }

        /// <summary>
        /// The first row of the table matching the filter: a DataTable filter, or "Column Like
        /// 'pattern'" with % and _ anywhere in the pattern (a JSON column is also matched with its
        /// escaped backslashes read as one).
        /// </summary>
        public static DataRow GetEntity(string tbName, string filter, out string tb)
        {
            DataRow row = Where(tbName, filter).FirstOrDefault();
            tb = row == null ? null : tbName;
            return row;
        }

        private static IEnumerable<DataRow> Where(string tbName, string filter)
        {
            IEnumerable<DataRow> rows = Table.Rows.Cast<DataRow>().Where(r => (string)r["TbName"] == tbName);
            Match like = Regex.Match(filter ?? "", @"^\s*(\w+)\s+like\s+'(.*)'\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (!like.Success)
                return string.IsNullOrWhiteSpace(filter) ? rows.ToList() : Table.Select(filter).Where(rows.Contains).ToList();
            string column = like.Groups[1].Value;
            string pattern = "^" + string.Concat(like.Groups[2].Value.Replace("''", "'").Select(c => c == '%' ? ".*" : c == '_' ? "." : Regex.Escape(c.ToString()))) + "$";
            Regex regex = new Regex(pattern, RegexOptions.IgnoreCase | RegexOptions.Singleline);
            return rows.Where(r => regex.IsMatch(r[column].ToString()) || regex.IsMatch(r[column].ToString().Replace(@"\\", @"\"))).ToList();
        }

        public static DataTable GetEntities(string tbName, string filter)
        {
            return Copy(Where(tbName, filter));
        }

        /// <summary>
        /// A named list: "GetChildDirList Where Id in (ids) ..." gives the rows under those
        /// folders (at any depth).
        /// </summary>
        public static DataTable GetDirList(string sql)
        {
            Match ids = Regex.Match(sql ?? "", @"GetChildDirList\s+Where\s+Id\s+in\s*\(([\d,\s]*)\)", RegexOptions.IgnoreCase);
            if (!ids.Success)
                return NewTable();
            return Copy(Below(ids.Groups[1].Value.Split(',').Where(s => s.Trim() != "").Select(s => int.Parse(s.Trim())).ToList()));
        }

        /// <summary>The folder's path in the tree (its names from the root, joined by '\'); "" when missing.</summary>
        public static string GetFolderPath(int id)
        {
            List<string> names = new List<string>();
            for (DataRow r = Find(id); r != null && names.Count < 100; r = Find((int)r["ParentId"]))
                names.Insert(0, r["Text"].ToString());
            return string.Join("\\", names);
        }

        /// <summary>Whether a row of the table has the value in the column.</summary>
        public static bool IsExist(string tbName, string column, string value)
        {
            return Table.Rows.Cast<DataRow>().Any(r => (string)r["TbName"] == tbName && string.Equals(r[column].ToString(), value, StringComparison.OrdinalIgnoreCase));
        }

        public static bool IsExistEntityChildByPid(string pid)
        {
            int id = int.TryParse(pid, out int i) ? i : -1;
            return Table.Rows.Cast<DataRow>().Any(r => (int)r["ParentId"] == id);
        }

        /// <summary>Sets the column of the rows (ids comma-separated).</summary>
        public static void UpdateEntityColumns(string ids, string column, string value)
        {
            foreach (int id in (ids ?? "").Split(',').Where(s => int.TryParse(s, out int _)).Select(int.Parse))
            {
                DataRow r = Find(id);
                if (r == null)
                    continue;
                DataColumn c = Table.Columns[column];
                r[c] = value == null ? (object)DBNull.Value : Convert.ChangeType(value, c.DataType);
            }
            Save();
        }

        /// <summary>Deletes the row and the rows filed directly under it.</summary>
        public static void DeleteEntityByParentId(int id)
        {
            foreach (DataRow r in Table.Rows.Cast<DataRow>().Where(r => (int)r["Id"] == id || (int)r["ParentId"] == id).ToList())
                Table.Rows.Remove(r);
            Save();
        }

        /// <summary>Adds the row (made by ProjectDirectoryEntity); its id, 0 when not added.</summary>
        public static int AddEntity(DataRow row)
        {
            if (row == null)
                return 0;
            DataRow r = Table.NewRow();
            foreach (DataColumn c in Table.Columns)
                if (row.Table.Columns.Contains(c.ColumnName))
                    r[c] = row[c.ColumnName];
            if (r["Id"] == DBNull.Value || Find((int)r["Id"]) != null)
                r["Id"] = NextId();
            if (r["Sort"] == DBNull.Value)
                r["Sort"] = r["Id"];
            Table.Rows.Add(r);
            Save();
            return (int)r["Id"];
        }

        /// <summary>
        /// The value at the position of the column's JSON object (its index-th property), "" when
        /// there is none.
        /// </summary>
        public static string GetEntityProperty(int id, string tbName, string column, int index)
        {
            DataRow r = GetEntityWithTbName(id, tbName);
            if (r == null)
                return "";
            try
            {
                JProperty p = JObject.Parse(r[column].ToString()).Properties().ElementAtOrDefault(index);
                return p == null ? "" : p.Value.ToString();
            }
            catch (Newtonsoft.Json.JsonException)
            {
                return "";
            }
        }

        /// <summary>Sets the Path of the folder named by the path's last folder to the path.</summary>
        public static void UpdateProjectDirInfoByPath(string path)
        {
            string name = Path.GetFileName(path.TrimEnd('\\', '/'));
            foreach (DataRow r in Table.Rows.Cast<DataRow>().Where(r => (int)r["CatTypeNum"] == FolderKind && r["Text"].ToString() == name))
            {
                ProjectInfo info = JsonHelper.JsonToModel<ProjectInfo>(r["Tag"].ToString()) ?? new ProjectInfo { Name = name };
                info.Path = path;
                r["Tag"] = JsonHelper.ModelToJson(info);
            }
            Save();
        }

        /// <summary>
        /// Renames the folder row and points the entries under it at its new disk folder.
        /// </summary>
        public static void RenameFolder(int id, string newName, string oldDir, string newDir)
        {
            DataRow folder = Find(id);
            if (folder == null)
                return;
            folder["Name"] = folder["Text"] = newName;
            ProjectInfo info = JsonHelper.JsonToModel<ProjectInfo>(folder["Tag"].ToString());
            if (info != null)
            {
                info.Name = newName;
                folder["Tag"] = JsonHelper.ModelToJson(info);
            }
            foreach (DataRow r in Below(new[] { id }))
            {
                ProjectInfo entry = JsonHelper.JsonToModel<ProjectInfo>(r["Tag"].ToString());
                if (entry == null || string.IsNullOrEmpty(entry.Path) || !entry.Path.StartsWith(oldDir, StringComparison.OrdinalIgnoreCase))
                    continue;
                entry.Path = newDir + entry.Path.Substring(oldDir.Length);
                r["Tag"] = JsonHelper.ModelToJson(entry);
            }
            Save();
        }
    }

    /// <summary>
    /// Makes the rows of the folder database.
    /// </summary>
    public class ProjectDirectoryEntity
    {
        /// <summary>A new row of tb_dir of the kind (1 a folder, 0 a file), with the next id.</summary>
        public DataRow CreateEntityTbByCatTypeNum(int catTypeNum, out int id)
        {
            DataRow r = ProjectDirBll.NewTable().NewRow();
            id = ProjectDirBll.NextId();
            r["Id"] = id;
            r["ParentId"] = 0;
            r["CatTypeNum"] = catTypeNum;
            r["CreateTime"] = DateTime.Now;
            r["Sort"] = id;
            r["TbName"] = "tb_dir";
            r["Code"] = r["Remark"] = "";
            return r;
        }
    }

    /// <summary>
    /// The file actions of the project manager.
    /// </summary>
    public static class FileHelper
    {
        public class CommonFileName
        {
            /// <summary>The file's name without its folder and extension.</summary>
            public string BriefName { get; set; }
        }

        public static CommonFileName GetCommonFileName(string path)
        {
            return new CommonFileName { BriefName = Path.GetFileNameWithoutExtension(path ?? "") };
        }

        /// <summary>
        /// Opens the file: in the program (a new workspace) when inProgram, else its folder as the
        /// system shows folders.
        /// </summary>
        public static void ShowUsedFunForm(string path, bool inProgram, bool readOnly)
        {
            if (inProgram)
            {
                if (File.Exists(path) && Global.AppWorkspace != null)
                    Global.AppWorkspace.OpenFileInNewWorkspace(path, true);
                return;
            }
            string dir = Directory.Exists(path) ? path : Path.GetDirectoryName(path);
            if (Directory.Exists(dir))
                RaldaZa.QD2013.WorkSpace.AppAction.ShellUtil.ShellOpenFile(dir);
        }

        /// <summary>Removes the file's shortcut (快捷方式/name.lnk under the program folder).</summary>
        public static void RemoveShotCutRecord(string path)
        {
            string link = Path.Combine(Application.StartupPath, "快捷方式", Path.GetFileNameWithoutExtension(path ?? "") + ".lnk");
            if (File.Exists(link))
                File.Delete(link);
        }

        /// <summary>Moves a file beside a project into the deleted-projects folder.</summary>
        public static void MoveInvalidFileToDeletedDir(string file, string deletedFileName)
        {
            MoveToDeleted(file, Path.Combine(Path.GetDirectoryName(deletedFileName), Path.GetFileName(file)));
        }

        /// <summary>
        /// Moves the project file into the deleted-projects folder and drops its entry from the
        /// folder database.
        /// </summary>
        public static void ProjectDeletedByPath(string file, string deletedFileName)
        {
            MoveToDeleted(file, deletedFileName);
            DataRow r = ProjectDirBll.GetEntity("tb_dir", "Tag Like '%" + file.Replace("'", "''") + "%'", out string _);
            if (r != null)
                ProjectDirBll.DeleteEntityByParentId((int)r["Id"]);
        }

        private static void MoveToDeleted(string file, string target)
        {
            if (!File.Exists(file))
                return;
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            if (File.Exists(target))
                File.Delete(target);
            File.Move(file, target);
        }
    }

    /// <summary>
    /// Writes a project data package (.cxgczj): the files, zipped with their paths under the
    /// base folder.
    /// </summary>
    public static class ExportClass
    {
        public static void RaldazaExport(string zipFileName, string baseDir, IEnumerable<string> files)
        {
            using (Ionic.Zip.ZipFile zip = new Ionic.Zip.ZipFile(System.Text.Encoding.UTF8))
            {
                string root = Path.GetFullPath(baseDir).TrimEnd('\\', '/');
                foreach (string file in files)
                {
                    string dir = Path.GetDirectoryName(Path.GetFullPath(file));
                    zip.AddFile(file, dir.Length > root.Length ? dir.Substring(root.Length + 1) : "");
                }
                zip.Save(zipFileName);
            }
        }
    }

    /// <summary>
    /// Shortcuts of the project manager: a folder's shortcut is a text file 快捷方式/name.lnk
    /// under the program folder holding the folder's path.
    /// </summary>
    public static class ApplicationUtil
    {
        public static void CreateDirShortcut(string path)
        {
            string dir = Path.Combine(Application.StartupPath, "快捷方式");
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, Path.GetFileNameWithoutExtension(path.TrimEnd('\\', '/')) + ".lnk"), path);
        }
    }

    /// <summary>
    /// The template description a template folder keeps in ProjectName.txt.
    /// </summary>
    public class TemplateDto
    {
        public string 模板类型 { get; set; }
    }
}

namespace RaldaZa.QD2013.Framework2016
{
    /// <summary>
    /// The project manager's folder list, read from its folder database.
    /// </summary>
    public class DALProject
    {
        /// <summary>The folder rows of the kinds in the tree of the list shown (1 projects, 2 schemes).</summary>
        public System.Data.DataTable GetDirListByType(int[] catTypes, int catTypeNum)
        {
            return RaldaZa.QD2013.ProjectManager.Forms.ProjectDirBll.GetDirListByType(catTypes, catTypeNum);
        }
    }
}

namespace RaldaZa.QD2013.ProjectManager.Properties
{
    /// <summary>
    /// The project manager's icons, drawn plainly: a coloured page or folder per kind.
    /// </summary>
    internal static class Resources
    {
        private static Bitmap Draw(Color color, bool folder)
        {
            Bitmap b = new Bitmap(16, 16);
            using (Graphics g = Graphics.FromImage(b))
            using (SolidBrush brush = new SolidBrush(color))
            {
                g.Clear(Color.Transparent);
                if (folder)
                {
                    g.FillRectangle(brush, 1, 3, 6, 3);
                    g.FillRectangle(brush, 1, 5, 14, 9);
                }
                else
                {
                    g.FillRectangle(brush, 3, 1, 10, 14);
                }
                g.DrawRectangle(Pens.DimGray, folder ? 1 : 3, folder ? 5 : 1, folder ? 13 : 9, folder ? 8 : 13);
            }
            return b;
        }

        internal static Bitmap openFolder { get { return Draw(Color.Gold, true); } }
        internal static Bitmap closeFolder { get { return Draw(Color.Goldenrod, true); } }
        internal static Bitmap folder { get { return Draw(Color.Goldenrod, true); } }
        internal static Bitmap folderLink { get { return Draw(Color.Khaki, true); } }
        internal static Bitmap word { get { return Draw(Color.RoyalBlue, false); } }
        internal static Bitmap excel { get { return Draw(Color.SeaGreen, false); } }
        internal static Bitmap html { get { return Draw(Color.DarkOrange, false); } }
        internal static Bitmap txt { get { return Draw(Color.WhiteSmoke, false); } }
        internal static Bitmap text { get { return Draw(Color.LightGray, false); } }
        internal static Bitmap projectIcon { get { return Draw(Color.SteelBlue, false); } }
    }
}
