using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security;
using System.Threading;
using System.Windows.Forms;
using System.Reflection.Emit;
namespace AnalysisCommands
{

	/// <summary>
	/// This is the only command in the file marked with CheckDog. Keep the attribute if the
	/// analysis is meant to stay gated the same way.
	/// </summary>
	[global::RaldaZa.QD2013.Cmd("工程.指标分析")]
	[global::RaldaZa.QD2013.CheckDog]
	internal sealed class IndicatorAnalysisCommand : global::RaldaZa.QD2013.AppWorkspaceAction
	{
		/// <summary>
		/// Opens the index analysis (指标分析) of the active project: its analysis form works out the
		/// indexes of the project's catalogs, bill items, rations and amounts.
		/// </summary>
		public override void PerformAction(global::RaldaZa.QD2013.IAppWorkspace appWorkspace)
		{
			global::RaldaZa.QD2013.IDocumentWorkspace workspace = appWorkspace.ActiveDocumentWorkspace;
			if (workspace == null || workspace.Document == null)
				return;
			using (global::QdAnalyzeReport.ZbFxDataForm form = new global::QdAnalyzeReport.ZbFxDataForm(workspace))
			{
				form.ShowDialog(workspace.GetWindow());
			}
		}
	}
}
