/*
 * Three WPF windows created in C# around TemPlateCatalogDateModel. TemPlateCatalogWindow shows the
 * old and new project trees of a TemPlateCatalogViewModel side by side and pushes each tree
 * selection into that view model. The two dialogs only collect input. After OK they hand back new
 * nodes through Catalog or Catalogs, and inserting those nodes anywhere is left to the code that
 * opened the dialog.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using QB.Core.DataModels;
using QB.Core.ViewModels;

namespace QB.Core.Views
{
    /// <summary>
    /// 模板配置 (its XAML is not in the repository, built in code): the template catalog's two trees
    /// (原项目模板, 新项目模板) of the registered TemPlateCatalogViewModel; selecting a node makes it
    /// the view model's SelectedNode.
    /// </summary>
    public class TemPlateCatalogWindow : Window
    {
        public TemPlateCatalogWindow()
        {
            Title = "模板配置";
            Width = 700;
            Height = 500;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            // The view model comes from the service locator; when none is registered, the window
            // opens with an empty two-column grid rather than failing.
            var viewModel = QB.Infrastructure.ServiceLocator.GetService<TemPlateCatalogViewModel>();
            var grid = new System.Windows.Controls.Grid();
            grid.ColumnDefinitions.Add(new ColumnDefinition());
            grid.ColumnDefinitions.Add(new ColumnDefinition());
            if (viewModel != null)
            {
                AddTree(grid, 0, "原项目模板", viewModel.OldTreeView, viewModel);
                AddTree(grid, 1, "新项目模板", viewModel.NewTreeView, viewModel);
            }
            Content = grid;
        }

        private static void AddTree(System.Windows.Controls.Grid grid, int column, string header, TemPlateCatalogTree tree, TemPlateCatalogViewModel viewModel)
        {
            var view = new TreeView();
            if (tree != null)
            {
                // Only root nodes are added here, but MakeItem builds each subtree eagerly, so the
                // whole catalog becomes tree items when the window opens.
                foreach (var node in tree.Nodes) view.Items.Add(MakeItem(node));
            }
            // Both trees write to one view model, so the last selection in either tree wins; a
            // null NewValue, as when the selection is cleared, leaves SelectedNode unchanged.
            view.SelectedItemChanged += (s, e) =>
            {
                var item = e.NewValue as TreeViewItem;
                if (item != null) viewModel.SelectedNode = item.Tag as TemPlateCatalogDateModel;
            };
            var box = new GroupBox { Header = header, Content = view };
            System.Windows.Controls.Grid.SetColumn(box, column);
            grid.Children.Add(box);
        }

        private static TreeViewItem MakeItem(TemPlateCatalogDateModel node)
        {
            var item = new TreeViewItem { Header = node.Name, Tag = node };
            // Children appear in a fixed order: DirChildren, then Children, BigChildren and
            // CalcChildren. Each collection must be non-null, or Concat throws.
            foreach (var child in node.DirChildren.Concat(node.Children).Concat(node.BigChildren).Concat(node.CalcChildren))
            {
                item.Items.Add(MakeItem(child));
            }
            return item;
        }
    }

    /// <summary>
    /// 新增项目模板 (built in code): the new node's name, template path (relative to
    /// Templates\Project) and sort number; OK gives Catalog, a node with a new 32-digit guid.
    /// </summary>
    public class TemplateConfigMannageDialog : Window
    {
        private readonly TextBox _name = new TextBox();
        private readonly TextBox _path = new TextBox();
        /// <summary>
        /// Sort is taken as typed text with "1" preset; no numeric check is made.
        /// </summary>
        private readonly TextBox _sort = new TextBox { Text = "1" };

        public TemplateConfigMannageDialog()
        {
            Title = "新增项目模板";
            Width = 420;
            SizeToContent = SizeToContent.Height;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            var panel = new StackPanel { Margin = new Thickness(8) };
            panel.Children.Add(new Label { Content = "模板名称" });
            panel.Children.Add(_name);
            panel.Children.Add(new Label { Content = "模板路径" });
            panel.Children.Add(_path);
            panel.Children.Add(new Label { Content = "排序" });
            panel.Children.Add(_sort);
            var ok = new Button { Content = "确定", IsDefault = true, Margin = new Thickness(0, 8, 0, 0) };
            ok.Click += (s, e) =>
            {
                // Only the name is required. An empty name keeps the dialog open with Catalog
                // still null, while path and sort may be empty; all three are stored trimmed.
                if (string.IsNullOrWhiteSpace(_name.Text))
                {
                    MessageBox.Show("请输入模板名称！");
                    return;
                }
                Catalog = new TemPlateCatalogDateModel
                {
                    Name = _name.Text.Trim(),
                    TemplatePath = _path.Text.Trim(),
                    TemplateSort = _sort.Text.Trim(),
                    TemPlateGuid = Guid.NewGuid().ToString("N"),
                };
                // Setting DialogResult closes the dialog and makes ShowDialog return true; Cancel
                // leaves Catalog null.
                DialogResult = true;
            };
            panel.Children.Add(ok);
            panel.Children.Add(new Button { Content = "取消", IsCancel = true });
            Content = panel;
        }

        public TemPlateCatalogDateModel SelectedNode { get; set; }

        /// <summary>
        /// The directory the node goes under (shown in the title).
        /// </summary>
        public string DirName
        {
            get { return _dirName; }
            // Setting DirName also rewrites the title, so set it after construction to show the
            // target directory.
            set { _dirName = value; Title = "新增项目模板 - " + value; }
        }
        private string _dirName;

        public TemPlateCatalogDateModel Catalog { get; private set; }
    }

    /// <summary>
    /// 新增大模板 (built in code): the template files under Templates\Project to add; OK gives one
    /// node per selected file (its name without extension, its relative path, its place as sort).
    /// </summary>
    public class TemplateNewConfigMannageDialog : Window
    {
        private readonly ListBox _files = new ListBox { SelectionMode = SelectionMode.Multiple, Height = 300 };

        public TemplateNewConfigMannageDialog()
        {
            Title = "新增大模板";
            Width = 420;
            SizeToContent = SizeToContent.Height;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            // The list is filled once, in the constructor, from every subdirectory of the startup
            // folder's Templates\Project, keeping .wen and .mbk files in any letter case. A
            // missing folder leaves the list empty, and later files appear only in a new dialog.
            string root = Path.Combine(System.Windows.Forms.Application.StartupPath, "Templates", "Project");
            if (Directory.Exists(root))
            {
                foreach (var file in Directory.GetFiles(root, "*.*", SearchOption.AllDirectories)
                    .Where(f => f.EndsWith(".wen", StringComparison.OrdinalIgnoreCase) || f.EndsWith(".mbk", StringComparison.OrdinalIgnoreCase)))
                {
                    // Items are paths relative to root with the leading separator stripped, e.g.
                    // root\Sub\a.wen lists as Sub\a.wen, the same form that TemplatePath receives.
                    _files.Items.Add(file.Substring(root.Length).TrimStart(Path.DirectorySeparatorChar).Replace(Path.DirectorySeparatorChar, '\\'));
                }
            }
            var panel = new StackPanel { Margin = new Thickness(8) };
            panel.Children.Add(_files);
            var ok = new Button { Content = "确定", IsDefault = true, Margin = new Thickness(0, 8, 0, 0) };
            ok.Click += (s, e) =>
            {
                // Sort numbers follow the order of SelectedItems, starting at 1; with nothing
                // selected, OK returns an empty list, not null.
                Catalogs = _files.SelectedItems.Cast<string>().Select((p, i) => new TemPlateCatalogDateModel
                {
                    Name = Path.GetFileNameWithoutExtension(p),
                    TemplatePath = p,
                    TemplateSort = (i + 1).ToString(),
                    TemPlateGuid = Guid.NewGuid().ToString("N"),
                }).ToList();
                DialogResult = true;
            };
            panel.Children.Add(ok);
            panel.Children.Add(new Button { Content = "取消", IsCancel = true });
            Content = panel;
        }

        public TemPlateCatalogDateModel SelectedNode { get; set; }

        /// <summary>
        /// Starts empty, so a cancelled dialog still gives an empty list.
        /// </summary>
        public List<TemPlateCatalogDateModel> Catalogs { get; private set; } = new List<TemPlateCatalogDateModel>();
    }
}
