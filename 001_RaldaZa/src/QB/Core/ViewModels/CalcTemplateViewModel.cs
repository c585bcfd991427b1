using System.Collections.Generic;
using System.Runtime.InteropServices;
using QB.Fx.Applications;
using QB.Core.Views;
using System.Windows.Input;
using QB.Main.Modules.Domain;
using System.ComponentModel.Composition;

namespace QB.Core.ViewModels
{
    [Export,ComVisible(false)]
    public class CalcTemplateViewModel : ViewModel<ICalcTemplateView>
    {
        /// <summary>
        /// Does nothing when no row is selected.
        /// </summary>
        private void Remove()//删除计算项
        {
            if (this.SelectedItem != null)
            {
                this.calcItem.CalcItems.Remove(this.SelectedItem);
            }
        }
        private void Add()//添加计算项
        {
            // New rows start with a placeholder name and a parseable expression.
            this.calcItem.CalcItems.Add(new CalcItem()
            {
                Name = "新的算式",
                Expression = "1 + 1"
            });
            // Called after Add so the new item is covered too.
            this.calcItem.SetExpressionNames();

        }
        public CalcItem SelectedItem { get; set; }

        /// <summary>
        /// The template whose CalcItems the grid edits.
        /// </summary>
        public CalcTemplate calcItem { get; set; }

        public string ReviewContent { get; set; }

        public bool UpdateCellBool { get; set; }

        public ICommand AddItemCommand { get; set; }

        public ICommand RemoveItemCommand { get; set; }

        /// <summary>
        /// The grid's add and remove buttons are bound to Add and Remove.
        /// </summary>
        public CalcTemplateViewModel()
        {
            this.AddItemCommand = new DelegateCommand(this.Add);
            this.RemoveItemCommand = new DelegateCommand(this.Remove);
        }

        public ICommand SaveCalcItemsCommand { get; set; }

        /// <summary>
        /// Each loaded catalog with its element of the template index (Template.xml).
        /// </summary>
        public System.Collections.Generic.Dictionary<QB.Core.DataModels.TemPlateCatalogDateModel, System.Xml.Linq.XElement> Dictory { get; } = new System.Collections.Generic.Dictionary<QB.Core.DataModels.TemPlateCatalogDateModel, System.Xml.Linq.XElement>();

        /// <summary>
        /// Keeps the catalog's index element (a catalog loaded again replaces its element).
        /// </summary>
        public void LoadDictory(QB.Core.DataModels.TemPlateCatalogDateModel catalog, System.Xml.Linq.XElement node)
        {
            Dictory[catalog] = node;
        }

    }
}
