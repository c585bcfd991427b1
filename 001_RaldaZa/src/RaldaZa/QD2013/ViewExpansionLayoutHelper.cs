/*
 * Reads a layout XML file and uses its LayOutPage entries to order view controls, to filter them
 * and to choose the active page. Helpers are kept per layout name in a static dictionary. Each
 * helper loads its file on the first GetTableOrders or GetVisTables call and keeps the root in
 * _layoutElement. GetSortedExpansions orders controls by the pageindex of the page named by each
 * control's Text. GetVisableList keeps only the controls named in the page control that matches a
 * filter, sets their Visible, and settles which page is active.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Xml.XPath;
using RaldaZa.Framework.Extension;

namespace RaldaZa.QD2013
{
    public partial class ViewExpansionLayoutHelper
    {
        private readonly string _layoutFile;

        private XElement _layoutElement;

        /// <summary>
        /// One helper per layout name. The shown code never removes an entry, so a helper and its
        /// loaded XML last as long as the process.
        /// </summary>
        static readonly Dictionary<string, ViewExpansionLayoutHelper> _viewExpansionLayoutHelpers =
            new Dictionary<string, ViewExpansionLayoutHelper>();

        public ViewExpansionLayoutHelper(string layoutFile)
        {
            _layoutFile = layoutFile;
        }

        /// <summary>
        /// Builds the helper from LayoutSettingFile(layoutName) on the first request; the file
        /// itself is not read until a page list is needed.
        /// </summary>
        public static ViewExpansionLayoutHelper GetLayoutHelper(string layoutName)
        {
            if (_viewExpansionLayoutHelpers.ContainsKey(layoutName))
                return _viewExpansionLayoutHelpers[layoutName];

            var viewExpansionLayoutHelper = new ViewExpansionLayoutHelper(LayoutSettingFile(layoutName));
            _viewExpansionLayoutHelpers.Add(layoutName, viewExpansionLayoutHelper);
            return viewExpansionLayoutHelper;
        }


        public IEnumerable<TViewExpansion> GetSortedExpansions<TViewExpansion>(
            IEnumerable<TViewExpansion> expansions)
            where TViewExpansion : System.Windows.Forms.Control
        {
            // The expansions are the view controls: Text is the control's caption, Index its
            // place in the given sequence.
            var tableOrders = GetTableOrders();
            return expansions
                .Select((expansion, index) => new { Expansion = expansion, Text = expansion.Text, Index = index })
                .OrderBy(puiWindowInfo =>
                {
                    // A listed control takes its layout pageindex. An unlisted one gets its
                    // position plus 10000, e.g. the third control sorts at 10002, so with indexes
                    // below 10000 it follows every listed page; OrderBy is stable, so ties keep
                    // the given order.
                    if (tableOrders.Any(a => a.Name == puiWindowInfo.Text))
                        return tableOrders.First(a => a.Name == puiWindowInfo.Text).PageIndex;
                    return puiWindowInfo.Index + 10000;
                })
                .Select(puiWindowInfo => puiWindowInfo.Expansion);
        }

        private XElement GetPageControlElement()
        {
            // XPathSelectElement returns only the first matching LayOutPageControl under the
            // root's expansion element.
            const string pageControlXpath = "expansion/LayOutPageControl";
            return _layoutElement.XPathSelectElement(pageControlXpath);
        }

        private List<LayOutPage> GetTableOrders()
        {
            if (_layoutElement == null)
            {
                // The root is loaded once and reused by every later call on this helper.
                _layoutElement = XDocument.Load(_layoutFile).Root;
                Ensure.IsNotNull(_layoutElement, "{0}没有{1}节点.", _layoutFile, _layoutElement);
            }
            var elements = GetPageControlElement().Elements("LayOutPage").ToArray();

            // Each pageindex attribute must parse as an integer, or int.Parse throws and no order
            // is returned.
            return elements.Select(item => new LayOutPage
                                               {
                                                   Name = item.Attribute("name").ToSafeString(),
                                                   PageIndex = int.Parse(item.Attribute("pageindex").ToSafeString())
                                               }

            ).ToList();
        }

        private XElement GetPageControlElementByCondition(string sCondition)
        {
            // The match is by substring, so a condition "Fy" also selects a control named "QtFy";
            // only the first match is used.
            string xPathCondition = "expansion/LayOutPageControl[contains(@name,\"{0}\")]";
            xPathCondition = string.Format(xPathCondition, sCondition);
            return _layoutElement.XPathSelectElement(xPathCondition);
        }

        private IEnumerable<LayOutPage> GetVisTables(string condition, ref string activePage, string curPageName)
        {
            if (_layoutElement == null)
            {
                _layoutElement = XDocument.Load(_layoutFile).Root;
                Ensure.IsNotNull(_layoutElement, "{0}没有{1}节点.", _layoutFile, _layoutElement);
            }
            var elements = GetPageControlElementByCondition(condition).Elements("LayOutPage").ToArray();
            List<LayOutPage> pages = elements.Select(item => new LayOutPage
            {
                Name = item.Attribute("name").ToSafeString(),
                PageIndex = int.Parse(item.Attribute("pageindex").ToSafeString()),
                PageVisible = item.Attribute("visible").ToSafeString().ToBoolean(),
                ExcludePage = item.Attribute("excludePage").ToSafeString()
            }).ToList();

            foreach (var page in pages)
            {
                // excludePage is a comma list of page names compared without trimming. For
                // example, excludePage "Summary,Detail" with curPageName "Detail" hides the page.
                if (string.IsNullOrEmpty(page.ExcludePage) == false)
                {
                    var excludePages = page.ExcludePage.Split(',');
                    if (excludePages.Contains(curPageName) == true)
                    {
                        page.PageVisible = false;
                    }
                }
            }

            LayOutPage activepage = null;
            if (!string.IsNullOrEmpty(activePage))
            {
                // Finds the requested page inside the filtered page control. Its visibility is
                // then taken from the pages list, so an exclusion applied above also counts here.
                string xPathCondition = "expansion/LayOutPageControl[contains(@name,\"{0}\")]/LayOutPage[@name='{1}']";
                xPathCondition = string.Format(xPathCondition, condition, activePage);
                var selectActivePage =
                    _layoutElement.XPathSelectElement(xPathCondition);
                if (selectActivePage != null)
                {

                    activepage = new LayOutPage
                    {
                        Name = selectActivePage.Attribute("name").ToSafeString(),
                        PageIndex =
                            int.Parse(selectActivePage.Attribute("pageindex").ToSafeString())
                    };
                    activepage.PageVisible = pages.Any(p => p.Name == activepage.Name && p.PageVisible);

                }
            }
            // The ref argument is rewritten to the requested page if it is visible, else to the
            // first visible page in document order, else to an empty string.
            activePage = string.Empty;
            if (activepage != null && activepage.PageVisible)
            {
                activePage = activepage.Name;
            }
            else
            {
                if (pages.Any(a => a.PageVisible))
                    activePage = pages.First(a => a.PageVisible).Name;
            }
            return pages;
        }

        public IEnumerable<TControl> GetVisableList<TControl>(IEnumerable<TControl> allPages, string filter, ref string activePage, string curPageName) where TControl : System.Windows.Forms.Control
        {
            // The page asked for stays active while the layout shows it; else (or when none is
            // asked for) GetVisTables picks the first visible layout page.
            var visTables = GetVisTables(filter, ref activePage, curPageName);

            // Controls whose Text names no layout page are dropped. The rest are ordered by
            // pageindex, then by TabIndex.
            List<TControl> pages =
               allPages.Where(x => visTables.Any(j => x.Text == j.Name))
                       .OrderBy(x => visTables.FirstOrDefault(j => x.Text == j.Name).PageIndex)
                       .ThenBy(x => x.TabIndex)
                       .ToList();
            pages.ForEach(p => p.Visible = visTables.Any(j => p.Text == j.Name && j.PageVisible));

            string currentActivePage = activePage;
            // The layout may name a page that has no control. In that case the first visible
            // control becomes active, or the name is set to empty when none is visible.
            TControl act = pages.FirstOrDefault(p => p.Visible && p.Text == currentActivePage);
            if (act == null)
            {
                TControl firstVisible = pages.FirstOrDefault(p => p.Visible);
                activePage = firstVisible != null ? firstVisible.Text : string.Empty;
            }

            return pages;
        }
    }


    /// <summary>
    /// 辅助用布局
    /// </summary>
    class LayOutPage
    {
        public string Name
        {
            get;
            set;
        }
 
        public string Caption
        {
            get;
            set;
        }
 
        public int PageIndex
        {
            get;
            set;
        }

        /// <summary>
        /// Comes from the visible attribute and is turned off when excludePage lists the current
        /// page.
        /// </summary>
        public bool PageVisible
        {
            get;
            set;
        }

        public string ExcludePage
        {
            get;
            set;
        }
    }
}
