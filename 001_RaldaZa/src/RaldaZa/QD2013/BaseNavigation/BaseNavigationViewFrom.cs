using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.DataProcess;
using RaldaZa.QD2013.TemplateCenter;
using System;
using System.Windows.Forms;

using RaldaZa.Framework.Core;

namespace RaldaZa.QD2013.BaseNavigation
{
	/// <summary>
	/// Hosts a navigation panel inside another control. Each callback is a single assignable
	/// delegate, not a multicast event.
	/// </summary>
	public class BaseNavigationViewFrom : Form, IBaseDataNavigation, System.IDisposable
	{
		internal string _filter;

		private System.EventHandler<RaldaZa.Framework.Core.EventArgs<RaldaZa.QD2013.QDCommon.InvokeDataObj>> _invokeDataHandler;

		private System.EventHandler _nextQdHandler;

		private System.EventHandler<RaldaZa.Framework.Core.EventArgs<string>> _changeSpecialtyNameHandler;

		public System.Windows.Forms.Form View
		{
			get
			{
				return this;
			}
		}

		public BaseNavigationViewFrom()
		{
		}

		/// <summary>
		/// Whether the form validates its controls when it closes (a control that fails keeps it open).
		/// </summary>
		public bool AutoVadationForm { get; set; }

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			if (AutoVadationForm && !ValidateChildren())
				e.Cancel = true;
			base.OnFormClosing(e);
		}

		public virtual void Init()
		{
		}

		/// <summary>
		/// TopLevel must be false before the form is added to control.Controls. Init runs after the
		/// form is docked and before it is shown.
		/// </summary>
		public void ShowView(Control control)
		{
			base.TopLevel = false;
			control.Controls.Add(this);
			base.Dock = DockStyle.Fill;
			this.Init();
			this.Show();
		}

		public void Filter(string filter)
		{
			this._filter = filter;
		}

		/// <summary>
		/// The sender argument is ignored. Handlers always receive this view as the sender.
		/// </summary>
		public void InvokeDataHandler(object sender, RaldaZa.Framework.Core.EventArgs<RaldaZa.QD2013.QDCommon.InvokeDataObj> e)
		{
			if (this.OnInvokeDataHandler != null)
			{
				this.OnInvokeDataHandler(this, e);
			}
		}

		/// <summary>
		/// Handlers always receive null as the event args, whatever e is passed in.
		/// </summary>
		public void InvokeNextQdHandler(object sender, System.EventArgs e)
		{
			if (this.OnNextQdHandler != null)
			{
				this.OnNextQdHandler(this, null);
			}
		}

		/// <summary>
		/// A plain property, not an event: assigning it replaces any earlier handler instead of
		/// adding one.
		/// </summary>
		public System.EventHandler<RaldaZa.Framework.Core.EventArgs<RaldaZa.QD2013.QDCommon.InvokeDataObj>> OnInvokeDataHandler
		{
			get
			{
				return this._invokeDataHandler;
			}
			set
			{
				this._invokeDataHandler = value;
			}
		}

		public System.EventHandler OnNextQdHandler
		{
			get
			{
				return this._nextQdHandler;
			}
			set
			{
				this._nextQdHandler = value;
			}
		}

		public void ChangeSpecialtyNameHandler(object sender, RaldaZa.Framework.Core.EventArgs<string> e)
		{
			if (this.OnChangeSpecialtyNameHandler != null)
			{
				this.OnChangeSpecialtyNameHandler(this, e);
			}
		}

		public System.EventHandler<RaldaZa.Framework.Core.EventArgs<string>> OnChangeSpecialtyNameHandler
		{
			get
			{
				return this._changeSpecialtyNameHandler;
			}
			set
			{
				this._changeSpecialtyNameHandler = value;
			}
		}
	
		/// <summary>
		/// Raised by FireViewRefreshData; a view that shows data subscribes to it to show it again.
		/// </summary>
		public event System.EventHandler ViewRefreshData;

		/// <summary>
		/// Raises ViewRefreshData with this view as the sender.
		/// </summary>
		public void FireViewRefreshData(System.EventArgs e)
		{
			if (this.ViewRefreshData != null)
			{
				this.ViewRefreshData(this, e);
			}
		}

		/// <summary>
		/// What the view keeps of its state; null until a view keeps something.
		/// </summary>
		public NavigationMemento CurrentMemento { get; protected set; }

		/// <summary>
		/// A view with current data calls it again; this base has none.
		/// </summary>
		public virtual void RaiseInvokeDataEvent(bool isReplace, bool isAuto)
		{
		}

		/// <summary>
		/// The project document the view reads; null until the host gives it one.
		/// </summary>
		public RaldaZa.QD2013.Model.Document Document { get; set; }

		/// <summary>
		/// The window that holds the view (its 取消 closes it); null until the host gives it one.
		/// </summary>
		public Form ModuleOwner { get; set; }

		/// <summary>
		/// The specialty the host opened the view for; null until the host gives it one.
		/// </summary>
		public string ModuleSpecialty { get; set; }

		private InvokeDataActionKindEntity _invokeDataActionKindEntity;

		/// <summary>
		/// What the view hands its picked materials on through; made for this view on first use.
		/// </summary>
		public InvokeDataActionKindEntity InvokeDataActionKindEntity
		{
			get
			{
				if (this._invokeDataActionKindEntity == null)
				{
					this._invokeDataActionKindEntity = new InvokeDataActionKindEntity(this);
				}
				return this._invokeDataActionKindEntity;
			}
			set
			{
				this._invokeDataActionKindEntity = value;
			}
		}

		/// <summary>
		/// A navigation form shows no data set of its own.
		/// </summary>
		public BaseDataContent Content
		{
			get { return null; }
		}

		public BaseDataContent GetContent()
		{
			return this.Content;
		}

		public UI.QD2013.JA自主平台0925.异步操作.StaticCustomGridView Grid
		{
			get { return null; }
		}

		/// <summary>
		/// A navigation form is on no catalog of its own (null).
		/// </summary>
		public virtual RaldaZa.QD2013.Model.GcCatalog ActiveCatalog
		{
			get { return null; }
		}

		public virtual void SetUIProperty(string name, params object[] args)
		{
		}

		public virtual void SetNavAndHtmlDataModel(bool isNav, RaldaZa.QD2013.装材汇总.装材汇总Page page, RaldaZa.QD2013.装材汇总.HtmlDataModel htmlDataModel)
		{
		}

		public virtual void CreateView2()
		{
			this.FireViewRefreshData(EventArgs.Empty);
		}
	}
}
