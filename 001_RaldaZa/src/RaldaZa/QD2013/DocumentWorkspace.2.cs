/*
 * Declares the state of a document window that implements IDocumentWorkspace,
 * IBaseDocumentWorkspace, IBaseWorkspace, IRuner, ICalcer and IMessager. It keeps a Document, two
 * GcCatalog references, a history stack, a location stack and a back reference to an AppWorkspace.
 * A DevExpress tab control sits beside an expansions band helper typed for that control. The
 * remaining fields are panels, labels, buttons, a splitter, a style controller, two timers and
 * several flags and handler fields, with public properties and a DocumentChanged event on top.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Xml.XPath;
using System.Dynamic;
using WorkspaceControls;
using DevExpress.XtraBars;

using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using RaldaZa.UIControl;

using RaldaZa.UIControl.Menus;
using RaldaZa.QD2011.SysDocs;
using RaldaZa.QD2011.PlugIns;
using RaldaZa.QD2011;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.WorkSpace.Forms;
using RaldaZa.QD2013.WorkSpace.Forms.PrjInfos;
using RaldaZa.QD2013.WorkSpace.Forms.msg;
using Ipi.Qdfy.Utils;
using RaldaZa.QD2013.PrjCalc;
using RaldaZa.QD2013.Funcs;
using RaldaZa.Framework;
using RaldaZa.Framework.Core;
using RaldaZa.Framework.Message;
using RaldaZa.Framework.Asynchronous;
using RaldaZa.Framework.Collections;
using RaldaZa.QD2013.Controls;
using RaldaZa.QD2013.DataProviders;
using RaldaZa.QD2013.WsServices;
using RaldaZa.QD2013.WorkSpace.Messages;
using RaldaZa.QD2013.DataCorrection;
using RaldaZa.QD2013.Interface;
using RaldaZa.QD2013.ne;
using RaldaZa.QD2013.Interface.ne;
using RaldaZa.QD2013.QuotaFeeScheme;
using RaldaZa.WhiteHouse;
using RaldaZa.WhiteHouse.Result;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.WorkSpace.Forms.rjdb;
using RaldaZa.QD2013.WorkSpace.Forms.rjdb.maker;
using RaldaZa.Framework.Print;
using RaldaZa.QD2013.Report;
using RaldaZa.QD2013.CloudFileSys;
using WS_Web_API.V1.Model;
using RaldaZa.QD2013.ImportExports.Export.Maker;
using Common.Maker;
using System.Security.Cryptography;
using RaldaZa.Framework.Utils.Security;
using Ipi.QDObjs.NewPrjFileInfo.Factory;
using RaldaZa.QD2013.PrjCalc.cx;

using NPOI.SS.Formula.Functions;
using DevExpress.XtraGrid.Views.Grid;
using QDCommon;
using RaldaZa.QD2013.Factory;
using RaldaZa.QD2013.ImportExports.Export;

namespace RaldaZa.QD2013
{
    public class DocumentWorkspace : Form, IDocumentWorkspace, IBaseDocumentWorkspace, IBaseWorkspace, IRuner, ICalcer, IMessager
    {
        /// <summary>
        /// Static readonly: only its initializer or a static constructor can assign it, and after
        /// type initialization its value is fixed for all instances.
        /// </summary>
        public static readonly DateTime NeverSavedDateTime;
        /// <summary>
        /// Defaults to DateTime.MinValue until assigned.
        /// </summary>
        private DateTime savedDateTime;
        private IProjectCalctorHelper calctorHelper;
        private XtraTabControl tabControl;
        /// <summary>
        /// Its type arguments tie the helper to XtraTabPage pages inside an XtraTabControl, the
        /// same control type as tabControl, with IDocumentViewExpansion as the third argument.
        /// </summary>
        private ExpansionsBandHelper<XtraTabPage, XtraTabControl, IDocumentViewExpansion> expansionsBandHelper;
        private int number1;
        private ProjectPriceInfoFrm projectPriceInfoForm;
        private IElementSelection elementSelection;
        private IWsDataContext dataContext;
        private XmHelper xmHelper;
        private bool flag1;
        private bool flag2;
        private Document document;
        private GcCatalog catalog;
        private EventHandler<Framework.Core.EventArgs<Document>> documentEventHandler;
        private EventHandler eventHandler1;
        private string textValue;
        private bool flag3;
        private bool flag4;
        private EventHandler eventHandler2;
        private EventHandler<Framework.Core.EventArgs<InvokeDataObj>> invokeEventHandler;
        private EventHandler<Framework.Core.EventArgs<string>> stringEventHandler;
        private int number2;
        private bool flag5;
        private GcCatalog otherCatalog;
        /// <summary>
        /// History, Locations and AppWorkspace below are auto-properties with their own backing
        /// fields, so historyStack, locationStack and appWorkspace are separate storage; assigning
        /// one does not update its property.
        /// </summary>
        private HistoryStack historyStack;
        private AppWorkspace appWorkspace;
        private LocationStack locationStack;
        private IBaseExpansionView expansionView;
        private bool flag6;
        private INotifies notifies;
        private bool flag7;
        private IContainer components;
        /// <summary>
        /// Named as System.Windows.Forms.Timer in full, so Tick is raised on the UI thread that
        /// created the form, as with timer2.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private Panel panel1;
        private Panel panel2;
        private Panel panel3;
        private Label label1;
        private Button button1;
        private Panel panel4;
        private WorkspaceView workspaceView;
        private RaldaZa.UIControl.cxSplitter splitter;
        private System.Windows.Forms.Timer timer2;
        private DevExpress.XtraEditors.StyleController styleController;
        private Button button2;
        private FlowLayoutPanel flowLayoutPanel;

        /// <summary>
        /// Internal static: one slot shared by all DocumentWorkspace objects and reachable from
        /// anywhere in the assembly.
        /// </summary>
        internal static DocumentWorkspace activeWorkspace;

        public IRuner Runer { get; }
        public IMessager Messager { get; }
        public IDataProvider DataProvider { get; }
        public IWsDataContext DataContext { get; }
        /// <summary>
        /// Overrides Control.Focused; Browsable(false) keeps it out of the designer's property
        /// grid.
        /// </summary>
        [Browsable(false)]
        public override bool Focused { get; }
        /// <summary>
        /// Field-like event with its own backing delegate, apart from documentEventHandler and the
        /// other EventHandler fields above.
        /// </summary>
        public event EventHandler DocumentChanged;
        public bool CanEx
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
        public GcCatalog ActiveCatalog
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
        public bool EnableToolPulse
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
        /// <summary>
        /// Private setter: outside code can read History, but only this class can replace the
        /// stack.
        /// </summary>
        public HistoryStack History
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set;
        }
        /// <summary>
        /// Public setter, so any caller can point this window at a different AppWorkspace; the
        /// value is not stored in appWorkspace.
        /// </summary>
        public AppWorkspace AppWorkspace
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
        public LocationStack Locations
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set;
        }
        /// <summary>
        /// Get-only auto-property, assignable only in a constructor or initializer; Runer,
        /// Messager, DataProvider, DataContext and Notifies take the same form.
        /// </summary>
        public bool DocumentCanSave { get; }
        public string ActiveExpansionViewName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
        public INotifies Notifies { get; }
    }
}
