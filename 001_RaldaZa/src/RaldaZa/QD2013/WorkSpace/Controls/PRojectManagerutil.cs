using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.ProjectManager;

namespace RaldaZa.QD2013.WorkSpace.Controls
{
    /// <summary>
    /// The options a project is made from a template with: its ration library, kind, tax mode and pricing way.
    /// </summary>
    public class BuildFileOptions
    {
        public BuildFileOptions(string deku, string kind, string jjms, string jsfs)
        {
            Deku = deku;
            Kind = kind;
            Jjms = jjms;
            Jsfs = jsfs;
        }

        public string Deku { get; private set; }
        public string Kind { get; private set; }
        public string Jjms { get; private set; }
        public string Jsfs { get; private set; }
    }

    /// <summary>
    /// The project templates (选择模版新建控件): the project files of a folder, and a new project made from one.
    /// </summary>
    public static class PRojectManagerutil
    {
        /// <summary>
        /// The project files (FileExtension.Document_Ex) in the folder and its subfolders; none when it does not
        /// exist.
        /// </summary>
        public static List<ProjectInfo> GetProjectInfosByPath(string folder)
        {
            if (!Directory.Exists(folder))
            {
                return new List<ProjectInfo>();
            }
            return Directory.GetFiles(folder, "*" + FileExtension.Document_Ex, SearchOption.AllDirectories).OrderBy(f => f)
                .Select(f => new ProjectInfo
                {
                    FileName = Path.GetFileNameWithoutExtension(f),
                    FilePath = f,
                    FileDir = Path.GetDirectoryName(f),
                    LastWriteTime = File.GetLastWriteTime(f),
                    Bs = string.Empty,
                }).ToList();
        }

        /// <summary>
        /// Opens a new, unnamed project made from the template file in the main window (as 新建工程 does).
        /// </summary>
        public static IDocumentWorkspace BuildFile(string templatePath, BuildFileOptions options)
        {
            if (string.IsNullOrEmpty(templatePath) || !File.Exists(templatePath))
            {
                return null;
            }
            return Global.AppWorkspace.NewDocumentView(new creator_ZybgGcmb(templatePath).Do());
        }
    }

    public static class ConfigurationUtil
    {
        /// <summary>The program's folder.</summary>
        public static string Qd2010Path
        {
            get { return AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/'); }
        }

        /// <summary>The folder of the template library and of the template lists (prjTemplate, projTemplate).</summary>
        public static string FdDocsPath
        {
            get { return RaldaZa.QD2013.Business.DataService.DbLibraryServices.DbLibraryService.TemplateFolder; }
        }

        /// <summary>The template library the template choice reads.</summary>
        public static string TemplateDbPath
        {
            get { return RaldaZa.QD2013.Business.DataService.DbLibraryServices.DbLibraryService.TemplateFolder; }
        }

        /// <summary>The brackets around a field of a rule's expression.</summary>
        public const string Left = "[";
        public const string Right = "]";

        /// <summary>
        /// The filter rules of the template choice: one for each price model (计价模式) a template is made for (模板类别), one of them at a time.
        /// </summary>
        public static List<RaldaZa.QD2013.Plugins.DataLayer.FilterRule> GetFilterRules()
        {
            return RaldaZa.QD2013.TemplateCenter.TemplateDataUtils.GetTemplateKindList()
                .Select(k => new RaldaZa.QD2013.Plugins.DataLayer.FilterRule { Name = "PriceModel" + k.ID, Alias = k.Text, AliasFlag = "tpl", RetModeFlag = "single", Value = k.Text })
                .ToList();
        }
    }

    public static class WorkspaceUtils
    {
        /// <summary>
        /// Fills the tree with the project files in three levels: 模板, their folder, the file (columns: 编号,
        /// 名称, 计价类型, -, 修改时间, 路径).
        /// </summary>
        public static void DataLoadHandler(TreeList treeList, List<ProjectInfo> projects)
        {
            treeList.ClearNodes();
            TreeListNode root = treeList.AppendNode(new object[] { null, "模板", null, null, null, null }, null);
            foreach (var folder in projects.GroupBy(p => p.FileDir))
            {
                TreeListNode folderNode = treeList.AppendNode(new object[] { null, Path.GetFileName(folder.Key), null, null, null, null }, root);
                foreach (ProjectInfo project in folder)
                {
                    TreeListNode node = treeList.AppendNode(new object[] { project.Bs, project.FileName, project.Jjlx, null, project.LastModifyTime, project.DocPath }, folderNode);
                    node.Tag = project;
                }
            }
        }
    }
}
