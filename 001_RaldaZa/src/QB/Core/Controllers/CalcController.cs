using System;
using System.Linq;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Windows;
using QB.Core.Services;
using QB.Core.ViewModels;
using QB.Fx;
using QB.Main.Modules.Domain;
using QB.Model;
using System.ComponentModel;

namespace QB.Core.Controllers
{
	/// <summary>
	/// 招标控制价计算控制器
	/// </summary>
	[Export]
	class CalcController
	{
		private readonly ProjectSettingsController _projectSettingsController;
		private readonly TemplateController _templateController;
		private readonly ZDKZJCalcTemplateViewModel _zdkzjCalcTemplateViewModel;

		private ZDKZJCalcEngine _ce;

		private ProjectSettings _settings;
		private DocumentRoot _root;
		private object _dataContext;

		[ImportingConstructor]
		public CalcController(
			ZBSettingsLayoutViewModel zbSettingsLayoutViewModel, 
			ZDKZJCalcTemplateViewModel zdkzjCalcTemplateViewModel, 
			ProjectSettingsController projectSettingsController,
			TemplateController templateController)
		{
			_projectSettingsController = projectSettingsController;
			_templateController = templateController;
			_zdkzjCalcTemplateViewModel = zdkzjCalcTemplateViewModel;
		}

		public DocumentRoot Root
		{
			get { return _root; }
			set { _root = value; }
		}

		public object DataContext
		{
			get { return _dataContext; }
			set { _dataContext = value; }
		}

		public ObservableCollection<CalcItem> CalcItems
		{
			get;
			private set;
		}

		/// <summary>
		/// 模块初始化
		/// </summary>
		public void Initialize()
		{
			this.LoadCalcItems();
			if (this._zdkzjCalcTemplateViewModel != null)
			{
				this._zdkzjCalcTemplateViewModel.PropertyChanged += this._zdkzjCalcTemplateViewModel_PropertyChanged;
			}
		}

		/// <summary>
		/// 模块运行
		/// </summary>
		public void Run()
		{
			this.Calculate();
		}

		private void Item_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			CalcItem item = sender as CalcItem;
			this.Calculate(item);
		}

		private void _zdkzjCalcTemplateViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			this.LoadCalcItems();
		}

		///<summary>
		/// 计算项目载入
		/// </summary>
		private void LoadCalcItems()
		{
			if (this.CalcItems != null)
			{
				foreach (CalcItem old in this.CalcItems)
				{
					old.PropertyChanged -= this.Item_PropertyChanged;
				}
			}
			// The items of the calculation template being edited (none before one is chosen).
			ObservableCollection<CalcItem> items = this._zdkzjCalcTemplateViewModel == null ? null : this._zdkzjCalcTemplateViewModel.CalcItems;
			this.CalcItems = items ?? new ObservableCollection<CalcItem>();
			foreach (CalcItem item in this.CalcItems)
			{
				item.PropertyChanged += this.Item_PropertyChanged;
			}
		}

		/// <summary>
		/// The template's items are read again and all of them calculated.
		/// </summary>
		public void Update()
		{
			this.LoadCalcItems();
			this.Calculate();
		}

		/// <summary>
		/// The template's items are read again and each calculated on its own.
		/// </summary>
		public void UpdateEach()
		{
			this.LoadCalcItems();
			this.CalculateEach();
		}

		/// <summary>
		/// Every item's value, in the template's order; a formula that cannot be worked out gives
		/// "#NAME?".
		/// </summary>
		public void Calculate()
		{
			foreach (CalcItem item in this.CalcItems.ToList())
			{
				this.Calculate(item);
			}
		}

		/// <summary>
		/// Each item's value on its own: an item whose formula cannot be worked out is left as it was.
		/// </summary>
		public void CalculateEach()
		{
			foreach (CalcItem item in this.CalcItems.ToList())
			{
				try
				{
					item.Value = this.Evaluate(item);
				}
				catch (Exception)
				{
				}
			}
		}

		private void Calculate(CalcItem item)
		{
			object value;
			try
			{
				value = this.Evaluate(item);
			}
			catch (Exception)
			{
				value = "#NAME?";
			}
			item.Value = value;
		}

		/// <summary>
		/// The engine that works out the items' formulas ("@1", "@2": the other items).
		/// </summary>
		public ZDKZJCalcEngine GetEngine()
		{
			if (this._ce == null)
			{
				this._ce = new ZDKZJCalcEngine(this);
			}
			return this._ce;
		}

		/// <summary>
		/// What the formulas' plain names are read from: the controller's data context.
		/// </summary>
		public object GetLocateEnvironment()
		{
			return this._dataContext;
		}

		/// <summary>
		/// Returns null when the item has no formula or the formula is blank.
		/// </summary>
		public object Evaluate(CalcItem item)
		{
			// The item carries its formula (this model keeps no template file per item path).
			CalcItem template2 = item;
			if (template2 != null)
			{
				if (template2.Expression != null)
				{
					// Trimming makes a whitespace-only template count as blank.
					string expression = template2.Expression.Trim();
					if (!string.IsNullOrEmpty(expression))
					{
						// Created on the first non-blank expression and reused afterwards; it reads
						// the controller's CalcItems as they stand.
						if (this._ce == null)
						{
							this._ce = new ZDKZJCalcEngine(this);
						}
						return this._ce.Evaluate(expression);
					}
				}
			}
			return null;
		}
	}
}
