using System;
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
		{}

		/// <summary>
		/// 模块运行
		/// </summary>
		public void Run()
		{}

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
		{}

		public void Update()
		{}

		public void UpdateEach()
		{}

		public void Calculate()
		{}

		public void CalculateEach()
		{}

		private void Calculate(CalcItem item)
		{}

		/// <summary>
		/// Returns null when the item's path has no template, the template has no CalcItemTemplate,
		/// or the expression is blank.
		/// </summary>
		public object Evaluate(CalcItem item)
		{
			Optional<TemplateFile> optional;
			TemplateFile file;
			// The key pairs this fixed GUID with item.Path, so only templates stored under that
			// GUID are found.
			this._templateController.Templates.TryGetValue(Tuple.Create<object, string>(new Guid("989F80DF-881C-4D50-8E6F-6A7A0E6348CA"), item.Path), out optional);
			if (optional.TryGet(out file))
			{
				CalcItemTemplate template2 = file.CalcItemTemplate;
				if (template2 != null)
				{
					// Trimming makes a whitespace-only template count as blank.
					string expression = template2.Template.Trim();
					if (!string.IsNullOrEmpty(expression))
					{
						// Created on the first non-blank expression and reused afterwards, keeping
						// the CalcItems it received then.
						if (this._ce == null)
						{
							this._ce = new ZDKZJCalcEngine(this._templateController, this.CalcItems);
						}
						return this._ce.Calculate(expression);
					}
				}
			}
			return null;
		}
	}
}
