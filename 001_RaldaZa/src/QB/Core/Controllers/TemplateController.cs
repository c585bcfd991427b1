/*
 * Holds the project, calc and eval template lists and fills them from YljkHelper and from XML
 * config files. Initialize must run first: it fixes the three config paths under the content
 * template folder and creates the template folders. Load fetches project templates, attaches calc
 * and eval items read from XML under the application path, then initializes and renames each one
 * before fetching eval templates. The Keys field holds a match table read from config files and is
 * overwritten at each loading step. Service fetches retry up to seven times, prompting the user on
 * timeouts.
 */
using QB.Fx.Applications.Services;
using QB.Infrastructure.Interfaces.Applications;
using QB.Infrastructure.Modules.Applications.Services;
using QB.Main.Modules.Domain;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Xml.Linq;

namespace QB.Core.Controllers
{
    [Export, ComVisible(false)]
    public class TemplateController
    {
        /// <summary>
        /// Set by Initialize: the main config file, the ReProcess match file and the project
        /// template match file.
        /// </summary>
        string _path;
        string _ReProcess;
        string _zdkzj;
        readonly IEnvironmentService _environmentService;
        readonly IFileService _fileService;
        Dictionary<string, string> _keys;
        /// <summary>
        /// Match table from LoadConfig: template name mapped to a dictionary of key3 to
        /// "key2+key1".
        /// </summary>
        Dictionary<string, Dictionary<string, string>> Keys;

        [ImportingConstructor]
        public TemplateController(IEnvironmentService environmentService, IFileService fileService)
        {
            _environmentService = environmentService;
            _fileService = fileService;
        }
        List<ProjectTemplate> _projectTemplates; // project
        List<CalcTemplate> _calcTemplates; // calcitem
        List<EvalTemplate> _evalTemplates; // evalitem
        public List<ProjectTemplate> ProjectTemplates
        {
            get { return _projectTemplates; }
            set { _projectTemplates = value; }
        }

        public List<CalcTemplate> CalcTemplates
        {
            get
            {
                return _calcTemplates;
            }
            set
            {
                _calcTemplates = value;
            }
           
        }

        public List<EvalTemplate> EvalTemplates { 
            get { return _evalTemplates; } 
            set
            {
                _evalTemplates = value;
            } 
        }
        /// <summary>
        /// The paths depend on the content template folder at call time; until this runs, Load and
        /// LoadProjectTemplate pass null paths to XDocument.Load.
        /// </summary>
        public void Initialize()
        {
            var webPath = this._environmentService.Folders.ContentTemplateFolder;
            _path = Path.Combine(webPath, "Config\\Config.xml");
            _ReProcess = Path.Combine(webPath, "Config\\ReProcess.xml");
            _zdkzj = Path.Combine(webPath, "Config\\ProjectTemplate.xml");
            CreateDir();
        }

        /// <summary>
        /// 恢复默认模板
        /// </summary>
        public void ReInitialize()
        {
            // Load replaces the project and eval lists; the calc list stays empty because Load
            // never sets it.
            _projectTemplates = new List<ProjectTemplate>();
            _evalTemplates = new List<EvalTemplate>();
            _calcTemplates = new List<CalcTemplate>();
            Load();
        }

        public void Load()
        {
            var doc = XDocument.Load(_path);

            // Keys first holds every match from ReProcess.xml, then the loop replaces it per
            // template, so afterwards it holds only the last template's entries from
            // ProjectTemplate.xml.
            this.Keys = this.LoadConfig(_ReProcess, "");
            

            _projectTemplates = this.GetProjectTemplate();
           
            foreach (var j in _projectTemplates)
            {
                this.Keys = this.LoadConfig(_zdkzj, j.Name);
                // Only 独立费用IVTH uses free.xml; every other name, including 施工取费表2013, uses
                // main.xml.
                if (j.Name == "施工取费表2013")
                    j.CalcTemplate = this.GetCalcItems(@"Config\main.xml");
                else if (j.Name == "独立费用IVTH")
                    j.CalcTemplate = this.GetCalcItems(@"Config\free.xml");
                else
                    j.CalcTemplate = this.GetCalcItems(@"Config\main.xml");

                //if the topitem is not 0, probably to exception
                j.CalcTemplate.CalcItems[0].Parent = null;
                // Every template gets eval items from zx.xml, with the first item detached as root
                // just as for calc items.
                j.EvalItems = null;
                j.EvalItems = this.GetEvalitems(@"Config\zx.xml");
                j.EvalItems[0].Parent = null;

               


                j.Init(QBPath.ZDKZJ);
                // Renaming comes after Init, so Init and the Keys lookup above see the original
                // names.
                j.Name = j.Name.Replace("施工取费表2013", "施工部分").Replace("独立费用IVTH", "措施部分");
            }
            this._evalTemplates = this.GetEvalTemplates();

        }



        #region load config
        /// <summary>
        /// read project template
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public ProjectTemplate LoadProjectTemplate(string name)
        {
            // Only the part before the first dot is matched; for example "施工取费表2013.xml" looks up
            // "施工取费表2013" in the list cached by Load.
            name = name.Split('.')[0];
            var list = this.GetDefaultTemplate();
            var template = list.FirstOrDefault(i => i.Name == name);
            
            // Keys is reset to the full ReProcess table even when no template matches; a match
            // then narrows it to that template's entries.
            Keys = LoadConfig(_ReProcess, "");

            if (template == null) return template;
            Keys = LoadConfig(_zdkzj, template.Name);

            // The characters of 标准工料机 act as separators, so a name containing any of them splits
            // into more than one part. For example, 施工取费表2013 splits at 工 and reloads its items,
            // while a name without those characters is returned as cached.
            var file = name.Split("标准工料机".ToCharArray());
            if (file.Length >1)
            {
                if (template.Name == "施工取费表2013")
                    template.CalcTemplate = this.GetCalcItems(@"Config\main.xml");
                else if (template.Name == "独立费用IVTH")
                    template.CalcTemplate = this.GetCalcItems(@"Config\free.xml");
                else
                    template.CalcTemplate = this.GetCalcItems(@"Config\main.xml");

                //if the topitem is not 0, probably to exception
                template.CalcTemplate.CalcItems[0].Parent = null;
                template.EvalItems = null;
                template.EvalItems = this.GetEvalitems(@"Config\zx.xml");
                template.EvalItems[0].Parent = null;

                // Init is called here without the QBPath argument that Load passes.
                template.Init();
            }
            return template;
        }

        public List<ProjectTemplate> GetDefaultTemplate()
        {
            return _projectTemplates;
        }

        /// <summary>
        /// 获取工程模板.
        /// </summary>
        /// <returns>工程模板列表.</returns>
        private List<ProjectTemplate> GetProjectTemplate()
        {
            // Each pass calls the service. A failure with an inner exception asks the user, where
            // OK retries and Cancel stops; any other failure ends the loop at once. Without
            // success the result is an empty list, so Load sets up no project templates.
            ServerManager.SetSite("xjj"); // 动态绑定web服务
            for (int i = 0; i < 7; i++) // 重复7次
            {
                string res = "";
                try
                {
                   return YljkHelper.GetProjectTemplate();
                }
                catch (Exception e)
                {
                    if (e.InnerException != null)
                    {
                        res = "从服务端获取模板【工程量清单】超时，是否重新获取？";
                        System.Windows.Forms.DialogResult result = System.Windows.Forms.MessageBox.Show(res, "工程模板", System.Windows.Forms.MessageBoxButtons.OKCancel);
                        if (result == System.Windows.Forms.DialogResult.OK)
                            continue;
                        else
                            break;
                    }
                    i = 7;
                }
            }
            return new List<ProjectTemplate>();
        }

        /// <summary>
        /// Each descendant named templatematch, in any letter case, becomes one entry keyed by its
        /// name attribute, skipped when templatename is non-empty and differs. Each child maps
        /// key3, or "" when that attribute is absent, to key2 + "+" + key1; for example key1="A",
        /// key2="B", key3="C" gives "C" → "B+A".
        /// </summary>
        private Dictionary<string, Dictionary<string, string>> LoadConfig(string path, string templatename)
        {
            var doc = XDocument.Load(path);//path
           var root = doc.Root;
           var keys = new Dictionary<string, Dictionary<string, string>>();
           foreach (var node in root.Descendants())
           {
               if (node.Name.ToString().ToLower() != "templatematch" ) continue;
               if(templatename!= "" && node.Attribute("name").Value != templatename) continue;
               var nodes2 = node.Elements();
               var keys2 = (from aa in nodes2
                           select new
                           {
                                key1 = aa.Attribute("key1").Value,
                                key2 = aa.Attribute("key2").Value,
                                key3 = aa.Attribute("key3") == null ? "" : aa.Attribute("key3").Value
                           }).ToList();
               keys.Add(node.Attribute("name").Value, new Dictionary<string, string>());
               foreach (var k in keys2)
               {
                   // Dictionary.Add throws on a repeated template name or a repeated key3 within
                   // one match, and a missing name, key1 or key2 attribute throws
                   // NullReferenceException.
                   keys[node.Attribute("name").Value].Add(k.key3, k.key2 + "+" + k.key1);
               }
           }

           return keys;
        }

     
        /// <summary>
        /// Fetches a fresh list from the service rather than the cached one; Single throws when no
        /// template, or more than one, has that name.
        /// </summary>
        public ProjectTemplate GetSelectTemplate(string templatename)
        {
            var temp = this.GetProjectTemplate();
            return temp.Single(t => t.Name == templatename);
        }
        #endregion

        #region load items

        /// <summary>
        /// read eval item
        /// </summary>
        /// <returns></returns>
        private List<EvalItem> GetEvalitems(string path)
        {
            // Paths are relative to the application path and joined with a backslash, for example
            // AppPath\Config\zx.xml.
            return TemplatesItemManager.LoadEvalItem(this._environmentService.AppPath+ "\\" + path);
        }

        /// <summary>
        /// read calc item
        /// </summary>
        /// <returns></returns>
        private CalcTemplate GetCalcItems(string path)
        {
            return TemplatesItemManager.LoadCalcItem(this._environmentService.AppPath + "\\" + path); 
            
        }

        /// <summary>
        /// read eval template
        /// </summary>
        /// <returns></returns>
        private List<EvalTemplate> GetEvalTemplates()
        {
            // Same retry scheme as GetProjectTemplate; without success an empty eval template list
            // is returned.
            ServerManager.SetSite("xjj"); // 动态绑定web服务
            for (int i = 0; i < 7; i++) // 重复7次
            {
                string res = "";
                try
                {
                    return YljkHelper.GetEvalTemplates();
                }
                catch (Exception e)
                {
                    if (e.InnerException != null)
                    {
                        res = "从服务端获取模板【核定计价依据】超时，是否重新获取？";
                        System.Windows.Forms.DialogResult result = System.Windows.Forms.MessageBox.Show(res, "工程模板", System.Windows.Forms.MessageBoxButtons.OKCancel);
                        if (result == System.Windows.Forms.DialogResult.OK)
                            continue;
                        else
                            break;
                    }
                    i = 7;
                }
            }
            return new List<EvalTemplate>();
        }
        #endregion


        /// <summary>
        /// Creates the calc, condition, dec and eval template folders and nine export folders under
        /// the content template folder.
        /// </summary>
        private void CreateDir()
        {
             var folders = this._environmentService.Folders;
            _fileService.CreateDir(folders.ContentTemplatesCalcFolder);
             _fileService.CreateDir(folders.ContentTemplatesConditionFolder);
             _fileService.CreateDir(folders.ContentTemplatesDecFolder);
             _fileService.CreateDir(folders.ContentTemplatesEvalFolder);

             _fileService.CreateDir(_environmentService.Folders.ContentTemplateFolder + @"\stdexport");
             _fileService.CreateDir(_environmentService.Folders.ContentTemplateFolder + @"\pdfexport");
             _fileService.CreateDir(_environmentService.Folders.ContentTemplateFolder + "\\lhpdf");
             _fileService.CreateDir(_environmentService.Folders.ContentTemplateFolder + "\\lhwps");
             _fileService.CreateDir(_environmentService.Folders.ContentTemplateFolder + "\\lhword");
             _fileService.CreateDir(_environmentService.Folders.ContentTemplateFolder + "\\lhwh2word");
             _fileService.CreateDir(_environmentService.Folders.ContentTemplateFolder + "\\lhhtml");
             _fileService.CreateDir(_environmentService.Folders.ContentTemplateFolder + "\\lhSync");
             _fileService.CreateDir(_environmentService.Folders.ContentTemplateFolder + "\\LHSyncH2");
        }

    }
}
