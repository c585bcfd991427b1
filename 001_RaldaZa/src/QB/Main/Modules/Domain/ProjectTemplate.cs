using QB.Model;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace QB.Main.Modules.Domain
{
    /// <summary>
    /// 项目模板
    /// </summary>
    [DataContract]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class ProjectTemplate
    {
        private string _name;

        private int _calcDecimals;

        private CalcTemplate _calcTemplate;

        /// <summary>
        /// This has no initializer, so EvalItems is null until it is set.
        /// </summary>
        private List<EvalItem> _evalItems;

        [DataMember]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        [DataMember]
        public int CalcDecimals
        {
            get { return _calcDecimals; }
            set { _calcDecimals = value; }
        }

        [DataMember]
        public CalcTemplate CalcTemplate
        {
            get { return _calcTemplate; }
            set { _calcTemplate = value; }
        }



        [DataMember]
        public List<EvalItem> EvalItems
        {
            get { return _evalItems; }
            set { _evalItems = value; }
        }

        /// <summary>
        /// 设置项目模板路径
        /// </summary>
        public void GetPath(Type type) 
        {
        }

        /// <summary>
        /// 复制项目模板
        /// </summary>
        /// <returns></returns>
        public ProjectTemplate Clone()
        {
            // The copy gets its own CalcTemplate (CalcTemplate.Clone, keeping Path) and a new
            // EvalItems list, so adding or removing items on one does not change the other. Each
            // EvalItem is still the same instance; EvalTemplate.Clone clones each item instead.
            ProjectTemplate projectTemplate = new ProjectTemplate();
            projectTemplate.Name = this.Name;
            projectTemplate.CalcDecimals = this.CalcDecimals;
            projectTemplate.CalcTemplate = this.CalcTemplate == null ? null : this.CalcTemplate.Clone();
            if (projectTemplate.CalcTemplate != null)
                projectTemplate.CalcTemplate.Path = this.CalcTemplate.Path;
            projectTemplate.EvalItems = this.EvalItems == null ? null : new List<EvalItem>(this.EvalItems);

            return projectTemplate;
        }

        /// <summary>
        /// 项目位置: the folder a new project made from the template goes into.
        /// </summary>
        public string Location { get; set; }

        /// <summary>
        /// Readies the template once its items are loaded: its calculation items get the names their
        /// formulas reach them by ("@1", "@2"), and with a folder, a new project of the template goes
        /// into that folder's subfolder of the template's name.
        /// </summary>
        public void Init(string folder = null)
        {
            if (this.CalcTemplate != null)
            {
                this.CalcTemplate.SetExpressionNames();
            }
            if (folder != null)
            {
                this.Location = System.IO.Path.Combine(folder, this.Name ?? string.Empty);
            }
        }
    }
}
