using System.Collections.Generic;
using System.IO;
using System.Linq;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.WorkSpace.业绩备案
{
    /// <summary>
    /// A form template of a project (工程概况报告, 业绩备案表): its file and the files that travel
    /// with it.
    /// </summary>
    public class Template
    {
        public string Name { get; set; }
        public string FilePath { get; set; }
        public List<string> AttachFiles { get; set; }

        public Template Clone()
        {
            return new Template
            {
                Name = Name,
                FilePath = FilePath,
                AttachFiles = AttachFiles == null ? null : new List<string>(AttachFiles)
            };
        }
    }

    /// <summary>
    /// The project's templates: the form files registered in its file list, found in its
    /// 业绩备案表 folder.
    /// </summary>
    public class TemplateService
    {
        private readonly ProjectContext context;

        public TemplateService(ProjectContext context)
        {
            this.context = context;
        }

        public Template GetTemplate(string name)
        {
            string path = Path.Combine(context.FormDirectory, name);
            if (!context.Files.ContainsKey(name) && !File.Exists(path))
                return null;
            return new Template { Name = name, FilePath = path };
        }

        /// <summary>
        /// Records the forms in the document's file list.
        /// </summary>
        public void MergeTemplate(Document doc)
        {
            foreach (string name in context.Files.Keys.ToList())
                doc.AddFileManager(name, FileManagerOperation.Modify);
        }
    }

    /// <summary>
    /// A project as its files see it: its folder, its file list and its templates.
    /// </summary>
    public class ProjectContext
    {
        private readonly Document document;

        public ProjectContext(Document document)
        {
            this.document = document;
        }

        /// <summary>
        /// The folder of the project file (the working folder for a project not yet saved).
        /// </summary>
        public string ProjectDirectory
        {
            get
            {
                string dir = string.IsNullOrEmpty(document.FileName) ? null : Path.GetDirectoryName(Path.GetFullPath(document.FileName));
                return string.IsNullOrEmpty(dir) ? Directory.GetCurrentDirectory() : dir;
            }
        }

        internal string FormDirectory
        {
            get { return ProjectDirectory + @"\dat\预留文件\业绩备案表\"; }
        }

        internal Dictionary<string, FileManagerOperation> Files
        {
            get { return document.FileManagers; }
        }

        public TemplateService TemplateService()
        {
            return new TemplateService(this);
        }

        /// <summary>
        /// 工程概况报告模板：the DOC filing form once the project holds it, else none.
        /// </summary>
        public Template GetGkbgTemplate()
        {
            return GetGcXmlTemplate();
        }

        public Template GetGcXmlTemplate()
        {
            return TemplateService().GetTemplate("水利水电工程业绩备案表(DOC).doc");
        }

        public Template GetGcXlsTemplate()
        {
            return TemplateService().GetTemplate("水利水电工程业绩备案表(XLS).xls");
        }
    }
}
