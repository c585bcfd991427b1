using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using RaldaZa.Framework;
using RaldaZa.QD2013;

namespace RaldaZa.QD2013
{
    public class ExpansionsBandHelper<TPage, TPageCntrol, TViewExpansion>
        where TPage : Control,new()
        where TPageCntrol : Control,new()
        where TViewExpansion : IViewExpansion
    {
        private List<Control> _expansionViews;

        private List<TPage> _expansionPages;

        private PageViewControl<TPage, TPageCntrol> _pageCntrol;

        IDocumentWorkspace _workspace;

        string _expansionsPath;

        string _layoutName;
        string _curPageName;

        /// <summary>
        /// Goes through the static cache, so helpers sharing a layout name share its state.
        /// </summary>
        private ViewExpansionLayoutHelper ViewExpansionLayoutHelper
        {
            get { return ViewExpansionLayoutHelper.GetLayoutHelper(_layoutName); }
        }

        public ExpansionsBandHelper(PageViewControl<TPage, TPageCntrol> pageCntrol, IDocumentWorkspace workspace, string layoutName,
                                    string expansionsPath, string curPageName)
        {
            _pageCntrol = pageCntrol;
            _workspace = workspace;
            _expansionsPath = expansionsPath;
            _layoutName = layoutName;
            _curPageName = curPageName;


        }



        /// <summary>
        /// Hides every sibling of the page container except controls whose exact type is
        /// TPageCntrol. Subclasses of it are hidden too.
        /// </summary>
        public void CloseViews()
        {
            if (_pageCntrol.PageControl.Parent != null)
            {
                foreach (var view in _pageCntrol.PageControl.Parent.Controls.OfType<Control>())
                {
                    if (view.GetType() == typeof(TPageCntrol)) continue;
                    view.Visible = false;
                }
            }



            if (_expansionPages != null)
            {
                _expansionPages.ForEach(p => { p.Visible = false; p.Enabled = false; });

            }
        }

        public int LefPad { get; set; }

        /// <summary>
        /// The view shown on the page: the page itself when it is a view, else the first view among its
        /// controls; null for a page that holds none.
        /// </summary>
        public IBaseExpansionView GetControl(TPage page)
        {
            if (page is IBaseExpansionView)
                return (IBaseExpansionView)page;
            return page == null ? null : page.Controls.OfType<IBaseExpansionView>().FirstOrDefault();
        }

        bool _isInitExpansionsed;

        /// <summary>
        /// Runs at most once. Views are built from expansionsPath (and the program's modules) and sorted by the
        /// layout; each view, started on the workspace, fills a page of its own text.
        /// </summary>
        private void InitExpansions(bool useWait = true)
        {
            if (_isInitExpansionsed)
                return;

            _isInitExpansionsed = true;
            if (_expansionViews == null)
            {
                this._expansionViews = PageViewControlFactory<TViewExpansion>.GenPages(_expansionsPath, useWait, _workspace);
                this._expansionViews = ViewExpansionLayoutHelper.GetSortedExpansions(_expansionViews).ToList();
            }
            this._expansionPages = _expansionViews.Select(view => NewPage(view, _workspace)).ToList();
        }

        /// <summary>
        /// The page that shows a view: the view itself when it is a page, else a new page of the view's text holding it.
        /// </summary>
        internal static TPage NewPage(Control view, IDocumentWorkspace workspace)
        {
            if (view is TPage)
                return (TPage)view;
            var form = view as Form;
            if (form != null)
            {
                form.TopLevel = false;
                form.FormBorderStyle = FormBorderStyle.None;
            }
            view.Dock = DockStyle.Fill;
            var initView = view as IInitView;
            if (initView != null)
                initView.Init(workspace);
            var page = new TPage { Text = view.Text, Name = view.Text };
            page.Controls.Add(view);
            view.Visible = true;
            return page;
        }




        /// <summary>
        /// Returns the added page of activePage's text while the layout shows it, else of the
        /// layout's choice (its first visible page), or null.
        /// </summary>
        public TPage GenPages(string filter, TPage activePage, bool useWait = true)
        {
            if (!_isInitExpansionsed)
            {
                this.InitExpansions(useWait);
            }
            var contains = activePage != null;
            var activePageName = contains ? activePage.Text : "";
            var pages = ViewExpansionLayoutHelper.GetVisableList(_expansionPages, filter, ref activePageName, _curPageName);

            Control visButton;

            // A control of the page control that is no page (its button), where it has one.
            visButton = _pageCntrol.PageControl.Controls.OfType<Control>().FirstOrDefault(x => x as TPage == null);

            pages.ForEach(page =>
            {
                // Re-enables pages that CloseViews disabled.
                page.Enabled = true;
                // Without an activePage, every page is added, even one already present.
                if (!contains || _pageCntrol.PageControl.Controls.Contains(page) == false)
                    _pageCntrol.PageControl.Controls.Add(page);
            });

            if (visButton != null)
                visButton.Visible = false;

            return _pageCntrol.PageControl.Controls.OfType<TPage>().FirstOrDefault(p => p.Text == activePageName);
        }

        /// <summary>
        /// The page shown: the first visible page of the page control, or null.
        /// </summary>
        public TPage ActivePage
        {
            get { return _pageCntrol.PageControl.Controls.OfType<TPage>().FirstOrDefault(p => p.Visible); }
        }

        /// <summary>
        /// The head of the page shown: the page itself (its Tag the model it shows), or null.
        /// </summary>
        public object ActivePageHead
        {
            get { return ActivePage; }
        }
    }
}
