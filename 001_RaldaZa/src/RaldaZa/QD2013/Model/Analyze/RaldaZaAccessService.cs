using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.Model.Analyze
{
    /// <summary>
    /// The index templates a project keeps (Document.ZbGsFaTemplate) as the index analysis asks for them.
    /// </summary>
    public static class RaldaZaAccessService
    {
        /// <summary>
        /// Whether the project sets the entries without a working-hours formula (无工时): it keeps no such mark, so never.
        /// </summary>
        public static bool IsSetWj(Document doc)
        {
            return false;
        }

        /// <summary>
        /// The entries of all the project's templates.
        /// </summary>
        public static List<ZbGsxItem> GetRequestZbgsx(Document doc)
        {
            if (doc == null || doc.ZbGsFaTemplate == null || doc.ZbGsFaTemplate.ZbGsxTemplates == null)
                return new List<ZbGsxItem>();
            return doc.ZbGsFaTemplate.ZbGsxTemplates.Where(t => t != null).SelectMany(t => t).ToList();
        }

        /// <summary>
        /// The entries of the project's chosen template (the one named CurrentName, else the first).
        /// </summary>
        public static List<ZbGsxItem> GetSaveZbFa(Document doc)
        {
            if (doc == null || doc.ZbGsFaTemplate == null || doc.ZbGsFaTemplate.ZbGsxTemplates == null)
                return new List<ZbGsxItem>();
            var templates = doc.ZbGsFaTemplate.ZbGsxTemplates.Where(t => t != null).ToList();
            var chosen = templates.FirstOrDefault(t => t.TemplateName == doc.ZbGsFaTemplate.CurrentName) ?? templates.FirstOrDefault();
            return chosen == null ? new List<ZbGsxItem>() : chosen.ToList();
        }
    }
}
