using System;
using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.TemplateCenter;

namespace RaldaZa.QD2013.QdViewShare.问题分析.Actions
{
    /// <summary>
    /// 模板目录: the templates one may choose (选择模板, the program's template library) and those saved locally
    /// (保存模板), looked up by their code.
    /// </summary>
    public class TemplateCate
    {
        private static readonly TemplateCate instance = new TemplateCate();
        private static readonly List<TemplateInfoItem> saveMbItems = new List<TemplateInfoItem>();

        public static TemplateCate Instance
        {
            get { return instance; }
        }

        /// <summary> 可选模板: the program's template library </summary>
        public List<TemplateInfoItem> XzMbItems
        {
            get { return TemplateDataUtils.AllTemplate; }
        }

        /// <summary> 保存的模板 </summary>
        public List<TemplateInfoItem> SaveMbItems
        {
            get { return saveMbItems; }
        }

        /// <summary>
        /// Keeps a saved template (one per code: a later save replaces the earlier).
        /// </summary>
        public void Keep(TemplateInfoItem item)
        {
            saveMbItems.RemoveAll(p => p != item && p.Code == item.Code);
            if (!saveMbItems.Contains(item))
                saveMbItems.Add(item);
        }

        /// <summary>
        /// The template under a code: a saved one first, else one of the library; null when there is none.
        /// </summary>
        public TemplateInfoItem GetTemplateByCode(string code)
        {
            return SaveMbItems.FirstOrDefault(p => p.Code == code) ?? XzMbItems.FirstOrDefault(p => p.Code == code);
        }

        /// <summary>
        /// The kind of template (人工费, 材料费, 施工机具使用费, ...) under a code; null when there is none.
        /// </summary>
        public string GetTemplateTypeByCode(string code)
        {
            TemplateInfoItem item = GetTemplateByCode(code);
            return item == null ? null : item.TemplateKind;
        }

        /// <summary>
        /// Templates are kept outside the project's undo steps: none has an undo record.
        /// </summary>
        public IMemento GetMemento(TemplateInfoItem item)
        {
            return null;
        }

        /// <summary>
        /// Marks the given templates of a code as brought up to date (at the given date) and keeps them.
        /// </summary>
        public void UpdateItems(string code, HashSet<TemplateInfoItem> templates, int kind, DateTime lastUpdateDate)
        {
            foreach (TemplateInfoItem item in templates)
            {
                item.Code = code;
                item.LastUpdateDate = lastUpdateDate;
                Keep(item);
            }
        }
    }
}
