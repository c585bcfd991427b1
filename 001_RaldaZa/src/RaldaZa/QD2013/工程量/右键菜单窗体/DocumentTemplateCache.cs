using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.工程量.右键菜单窗体
{
    /// <summary>
    /// The template a project was made from.
    /// </summary>
    public class DocumentTemplateCache
    {
        public ProjectTemplateInfo GetTemplate(object container, Document document)
        {
            return new ProjectTemplateInfo(document);
        }
    }
}
