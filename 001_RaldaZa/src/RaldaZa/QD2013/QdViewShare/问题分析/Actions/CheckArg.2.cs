/*
 * Pairs an IDocumentWorkspace with a Document in two private fields.
 */
namespace RaldaZa.QD2013.QdViewShare.问题分析.Actions
{
    using RaldaZa.QD2013.Data.Core.Common;
    using RaldaZa.QD2013.Model;

    public class CheckArg
    {
        private IDocumentWorkspace myDocWorkspace;
        private Document myDocument;
    }
}
