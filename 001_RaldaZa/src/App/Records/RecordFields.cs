/*
 * Groups a FieldEditor, a DocumentTemplate and a Tag as public fields, with no behaviour of its
 * own.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using RaldaZa.QD2013.ModelControls.GC;
using RaldaZa.Framework.UI;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Excel.Core;
using DevExpress.XtraRichEdit;
using com.ELTE.xTransferExe.helper;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using DevExpress.XtraEditors.Controls;
using RaldaZa.QD2013.Runtime;
using DevExpress.XtraTreeList.Columns;
using App.ProjectLedger;
using DevExpress.XtraTreeList;
using App.Editors;
using App.Handlers;
using App.CellStyles;
using H2.Common;
using App.Documents;

namespace App.Records
{
	internal class RecordFields
	{ 
		public FieldEditor Editor;
		public DocumentTemplate Template;
		/// <summary>
		/// Tag is typed object, so it can carry any value, and readers must cast it back to its own
		/// type.
		/// </summary>
		public object Tag;
	}
}
