/*
 * Declares the state and callback types an element-check action keeps: a check plan and check
 * helper, four UI callbacks for progress increase, progress reset, status text and error binding,
 * a cancellation source, a finished flag, and the workspace and owner form it works with.
 */
using RaldaZa.QD2013.QDBusiness.CheckElementBusiness;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.IProject;
using SpreadsheetControl;
using RaldaZa.QD2013.QD.AutoCheck;

namespace RaldaZa.QD2013.QdViewShare.Check
{
	public sealed partial class AutoCheckAction : IDisposable
	{
		private ElementCheckPlan _checkPlan;
		private ElementCheckHelper _checkHelper;
		private AutoCheckAction.ProgressIncreaseHandler _progressIncrease;
		private AutoCheckAction.ProgressResetHandler _progressReset;
		private AutoCheckAction.SetCheckStatusHandler _setCheckStatus;
		private AutoCheckAction.BindErrorInfoHandler _bindErrorInfo;
		/// <summary>
		/// Both fields are public, so code outside the class can cancel the check or read and set
		/// the finished flag directly.
		/// </summary>
		public CancellationTokenSource _cancelTokenSource;
		public bool _checkFinished;
		private IDocumentWorkspace _workspace;
		private Form _ownerForm;

		public event AutoCheckAction.CheckFinishedHandler CheckFinished;

		/// <summary>
		/// Each call hands over one element paired with the list of check items reported for it.
		/// </summary>
		public delegate void BindErrorInfoHandler(KeyValuePair<Element, List<ElementCheckItem>> value);

		public delegate void CheckFinishedHandler();

		public delegate void ProgressIncreaseHandler();

		public delegate void ProgressResetHandler();

		public delegate void SetCheckStatusHandler(string status);
	}
}
