using System.Linq;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QdViewShare.Check;

namespace RaldaZa.QD2013.Actions
{
    /// <summary>
    /// The naming step of 工程.关闭全部, as written. It stands apart from the close itself
    /// (CloseAllWorkspacesAction.cs) because it is written against a template store and settings the
    /// program doesn't hold yet (SystemSettings, ModelUserOptions.SaveCaptionName,
    /// QdContext.TemplateManager.GetPath, Document.CreateForDocument); until this file builds, the
    /// documents keep their names.
    /// </summary>
    partial class CloseAllWorkspacesAction
    {
        partial void NameAfterTemplates(IDocumentWorkspace[] arr)
        {
            var path = SystemSettings.Current.GetKeyWork<ModelUserOptions>().SaveCaptionName;
            // Before closing, each selected document's FileName is reset to the template save path
            // for its kind, and FullPathBack is cleared.
            arr.ToList().ForEach(_ =>
            {
                var doc = _.Document;
                var modelSaveName = QdContext.TemplateManager.GetPath(path, doc.CreateForDocument());
                doc.FileName = modelSaveName;
                doc.FullPathBack = null;
            });
        }
    }
}
