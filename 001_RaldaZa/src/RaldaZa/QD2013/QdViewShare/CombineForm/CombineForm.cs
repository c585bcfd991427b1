/*
 * Holds an ordered list of combine steps and runs them in turn. AddCombine creates the list on
 * first use, and ExecuteAction calls CombineFormInit and then DoAction on each step in insertion
 * order. It does nothing while no step has been added.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QdViewShare;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.QDBusiness.CheckElementBusiness;

namespace RaldaZa.QD2013.QdViewShare.CombineForm
{
	public partial class CombineForm : Form, ICombineMainForm
	{
		private IContainer components;
		private Panel panelBottom;
		private Panel panelLeft;
		private Panel panelContent;
		private Button btnPrevious;
		private Button btnNext;
		private Button btnFinish;
		private Button btnCancel;
		private ListBox lstSteps;
		private Panel panelSteps;
		private Panel panelOptions;
		private CheckBox chkOption;
		private TreeView treeViewSteps;

		public List<ICombineInterface> Forms
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set;
		}

		public void AddCombine(ICombineInterface combine)
		{
			// Forms starts null, and the public setter can set it back to null, which is why
			// HasChildForms tests for null as well as for an empty list.
			if (Forms == null)
				Forms = new List<ICombineInterface>();
			Forms.Add(combine);
		}

		public bool HasChildForms()
		{
			return Forms != null && Forms.Count > 0;
		}

		/// <summary>
		/// Prepares and applies each step in list order.
		/// </summary>
		public void ExecuteAction()
		{
			if (!HasChildForms())
				return;
			foreach (ICombineInterface combine in Forms)
			{
				// Steps run one after another, so each step is initialised only after the previous
				// step's DoAction has run.
				combine.CombineFormInit();
				combine.DoAction();
			}
		}
	}
}
