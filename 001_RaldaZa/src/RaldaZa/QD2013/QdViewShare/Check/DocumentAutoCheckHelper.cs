/*
 * Runs a full automatic check on a workspace's document and broadcasts each failing element to the
 * document viewer. DoDocumentAutoCheck asks NeedCheck, then creates a DocumentAutoCheck with no
 * form and runs AutoCheck. It then collects the per-element results from BandErrorInfo and sends
 * one BindErrorInfo broadcast per element that has at least one check item.
 */
using System.Collections.Generic;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QdViewShare.Check
{
    public class DocumentAutoCheckHelper
    {
        /// <summary>
        /// 文档
        /// </summary>
        Document _document;
        /// <summary>
        /// 文档的工作空间
        /// </summary>
        IDocumentWorkspace _documentWorkspace;
        /// <summary>
        /// 是否需要验证
        /// </summary>
        bool _needCheck;

        /// <summary>
        /// Leaves both the workspace and the document null, so DoDocumentAutoCheck then passes a
        /// null workspace on.
        /// </summary>
        public DocumentAutoCheckHelper()
        {
        }


        /// <summary>
        /// Reads Document once here; NeedCheck later receives this cached value, not the
        /// workspace's current one.
        /// </summary>
        public DocumentAutoCheckHelper(IDocumentWorkspace documentWorkspace)
        {
            this._documentWorkspace = documentWorkspace;
            this._document = documentWorkspace.Document;
        }

        /// <summary>
        /// 进行自动验证
        /// </summary>
        public void DoDocumentAutoCheck()
        {
            _needCheck = NeedCheck(_document);
            if (_needCheck)
            {
                DocumentAutoCheck checkAction = new DocumentAutoCheck(null, _documentWorkspace);
                checkAction.AutoCheck();
                var value = checkAction.BandErrorInfo();
                foreach (var item in value)
                {
                    if (item.Value.Count > 0)
                    {
                        // Receivers read the message named BindErrorInfo and its keys Element and
                        // Values. Elements with an empty list are never broadcast.
                        _documentWorkspace.DocumentViewer.Broadcast("BindErrorInfo",
                             new Dictionary<string, object>{
                            {"Element",item.Key},
                            {"Values",item.Value}
                        });
                    }
                }
            }
        }

        /// <summary>
        /// 是否需要验证
        /// </summary>
        /// <returns></returns>
        private bool NeedCheck(Document document)
        {
            // Returns true for any document, so every call runs the full check.
            return true;
        }
    }
}
