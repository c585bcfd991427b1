/*
 * Moves focus in the active document workspace to a model element named by an argument of the form
 * "type<TAB>ident". The constructor splits the argument. PerformAction looks the ident up in the
 * document trees, only to decide whether the type should become "TzItem", then focuses a
 * ModelIdent and restores the layout. It does nothing when the active workspace is not an
 * IDocumentWorkspace.
 */
using System;
using System.Collections.Generic;
using RaldaZa.QD2013.Base;
using RaldaZa.QD2013.WorkSpace.Controls;

namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    internal sealed class FocusElement : AppWorkspaceAction
    {
        private string ItemType { get; set; }
        private string Ident { get; set; }
        public FocusElement(string arg)
        {
            // RemoveEmptyEntries drops empty pieces from doubled or leading tabs. For example
            // "Xm\t 123 " gives ItemType "Xm" and Ident "123", and missing pieces become empty
            // strings.
            var attr = arg.Split(new string[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);
            ItemType = attr.Length > 0 ? attr[0] : string.Empty;
            Ident = attr.Length > 1 ? attr[1].Trim() : string.Empty;
        }

        public override void PerformAction(IAppWorkspace appWorkspace)
        {
            if (!(appWorkspace.GetActiveDocumentWorkspace() is IDocumentWorkspace)) return;

            IDocumentWorkspace dw = (IDocumentWorkspace)appWorkspace.GetActiveDocumentWorkspace();
            var f = this.GetFocusElement(dw.Document);

            // A match that is an XmTzItem overrides the type given in the argument.
            if (f is RaldaZa.QD2013.Model.XmTzItem)
                ItemType = "TzItem";

            // The third raw argument is used only when the split gave no ident. The element lookup
            // above has already run with the empty ident.
            if (string.IsNullOrEmpty(Ident) && this.Argument.Args.Length == 3)
            {
                Ident = this.Argument.Args[2];
            }
            dw.FocusElement(new ModelIdent(ItemType, Ident));
            appWorkspace.RestoreLayout();
        }

        /// <summary>
        /// 获取要定位到的element
        /// </summary>
        /// <param name="doc">工程</param>
        /// <returns>要定位的element</returns>
        private RaldaZa.QD2013.Model.Element GetFocusElement(RaldaZa.QD2013.Model.Document doc)
        {
            RaldaZa.QD2013.Model.Element ret = null;
            // The trees are searched in the order YsqdItem, Dwgc, Dxgc, Fxgc, and the first tree
            // with a match is returned. Within one tree the visitor keeps overwriting ret, so the
            // last matching descendant visited wins.
            doc.YsqdItem.VisitXmItemDescendant(x =>
            {
                if (x.ItemId == Ident)
                {
                    ret = x;
                }
            });
            if (ret != null)
            {
                return ret;
            }
            doc.Dwgc.VisitXmItemDescendant(x => {
                if (x.ItemId == Ident)
                {
                    ret = x;
                }
            });
            if (ret != null)
            {
                return ret;
            }
            doc.Dxgc.VisitXmItemDescendant(x =>
            {
                if (x.ItemId == Ident)
                {
                    ret = x;
                }
            });
            if (ret != null)
            {
                return ret;
            }
            doc.Fxgc.VisitXmItemDescendant(x =>
            {
                if (x.ItemId == Ident)
                {
                    ret = x;
                }
            });
            if (ret != null)
            {
                return ret;
            }

            // Fallback when no tree holds the ident: the first Hl descendant of RationItem whose
            // RgsItemIdentity equals the IsYlWjElementIdent config value and whose JgzIsInPrice is
            // false. Returns null if none is found.
            var clIdent = doc.RationItem.GetConfigValue(@"IsYlWjElementIdent");
            if (!String.IsNullOrEmpty(clIdent))
            {
                List<RaldaZa.QD2013.Model.Element> retList = new List<RaldaZa.QD2013.Model.Element>();
                doc.RationItem.VisitHlItemDescendant(
                    x => {
                        if (x.RgsItemIdentity == clIdent && x.JgzIsInPrice == false)
                        {
                            retList.Add(x);
                        }
                    }
                                   );

                if (retList.Count > 0)
                {
                    ret = retList[0];
                }
            }
            return ret;
        }
    }
}
