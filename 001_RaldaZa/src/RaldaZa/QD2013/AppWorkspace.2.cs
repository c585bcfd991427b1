/*
 * Declares the state of the main application form, which implements IAppWorkspace, IEnumerable,
 * IBaseWorkspace and IAppWait. It keeps a main DocumentWorkspace, an active one and a list of
 * running ones, beside an IDataProvider. Two static fields each hold an AppWorkspace reference
 * shared by all instances. The rest is the form's menu strip, toolbar, status strip, panels,
 * labels, an alert control and four timers. Two EventHandler fields sit beside two public events
 * of matching names, and a private struct mirrors the Win32 COPYDATASTRUCT layout for interop.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.ComponentModel;

using RaldaZa.UIControl;
using DevExpress.XtraEditors;
using RaldaZa.UIControl.Menus;
using RaldaZa.QD2011.SysDocs;
using RaldaZa.QD2011.PlugIns;
using RaldaZa.QD2011;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.WorkSpace.Forms;
using Ipi.Qdfy.Utils;
using RaldaZa.QD2013.PrjCalc;
using RaldaZa.QD2013.Funcs;
using RaldaZa.Framework;
using RaldaZa.Framework.Core;
using RaldaZa.Framework.Collections;
using RaldaZa.QD2013.Controls;
using RaldaZa.QD2013.DataProviders;
using RaldaZa.QD2013.WsServices;
using RaldaZa.QD2013.DataCorrection;
using RaldaZa.QD2013.Interface;
using RaldaZa.QD2013.ne;
using RaldaZa.QD2013.ImportExports;
using RaldaZa.QD2013.Cls.Utils;
using RaldaZa.QD2013.Models.GcCatalogHelpers;
using RaldaZa.Cx.Runtime;
using RaldaZa.QD2013.Models;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.CloudCex;
using QDInit;
using DevExpress.Utils;
using System.Runtime.Caching;
using DevExpress.XtraBars;
using Newtonsoft.Json;
using RaldaZa.QD2013.ImportExports.Export.Maker;

using QDCommon;
using WorkspaceControls;

using System.Xml.XPath;
using DevExpress.XtraGrid.Views.Grid;
using RaldaZa.QD2013.ImportExports.Export;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// Because the non-generic IEnumerable is implemented, a foreach over this form yields object
    /// items, so callers need a cast.
    /// </summary>
    public class AppWorkspace : Form, IAppWorkspace, IEnumerable, IBaseWorkspace, IAppWait
    {
        /// <summary>
        /// C# structs use sequential layout by default, so these three fields are marshaled in
        /// declared order; reordering or retyping them changes what native code reads.
        /// </summary>
        private struct tagCOPYDATASTRUCT
        {
            public int dwData;
            /// <summary>
            /// In the Win32 structure this mirrors, cbData gives the size in bytes of the data that
            /// lpData points to.
            /// </summary>
            public int cbData;
            /// <summary>
            /// Marshaled as a pointer to a null-terminated ANSI string in the system default code
            /// page, not as UTF-16, so text outside that code page may not survive the conversion.
            /// </summary>
            [MarshalAs(UnmanagedType.LPStr)]
            public string lpData;
        }
        /// <summary>
        /// These three fields default to null until assigned, and nothing in the declarations links
        /// mainWorkspace, activedWorkspace and runnedWorkspaces, so each is only as current as the
        /// code that assigns it.
        /// </summary>
        private DocumentWorkspace mainWorkspace;
        private DocumentWorkspace activedWorkspace;
        private List<DocumentWorkspace> runnedWorkspaces;
        /// <summary>
        /// Static: one slot shared by every AppWorkspace object, and separate from activeInstance
        /// below, so assigning one leaves the other unchanged.
        /// </summary>
        private static AppWorkspace singleInstance;
        /// <summary>
        /// Defaults to false, like returnWait; startRunnerID and shouldRunnerBack below default to
        /// zero.
        /// </summary>
        private bool _Busing;
        /// <summary>
        /// Separate from the DataProvider property, which as an auto-property has its own hidden
        /// backing field; writing odataProvider does not change what DataProvider returns.
        /// </summary>
        private IDataProvider odataProvider;
        /// <summary>
        /// Plain delegate fields, distinct from the field-like events
        /// ActiveDocumentWorkspaceChanging and ActiveDocumentWorkspaceChanged declared below, which
        /// get their own backing delegates; handlers added through those events are not stored
        /// here.
        /// </summary>
        private EventHandler eventActiveDocumentWorkspaceChanging;
        private EventHandler eventActiveDocumentWorkspaceChanged;
        private bool returnWait;
        private long startRunnerID;
        private int shouldRunnerBack;
        /// <summary>
        /// Menu and toolbar fields from here on keep identifiers that mix CJK letters with ASCII,
        /// which C# allows; code that wires handlers or refers to them by field name must use them
        /// exactly as written.
        /// </summary>
        private MenuStrip menuStripMain;
        private ToolStripMenuItem 文件FToolStripMenuItem;
        private ToolStripMenuItem 编辑EToolStripMenuItem1;
        private ToolStripMenuItem 新建NToolStripMenuItem;
        private ToolStripMenuItem 打开OToolStripMenuItem;
        private ToolStripMenuItem 保存SToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem 撤销UToolStripMenuItem;
        private ToolStripMenuItem 剪切TToolStripMenuItem;
        private ToolStripMenuItem 复制CToolStripMenuItem;
        private ToolStripMenuItem 帮助HToolStripMenuItem;
        private ToolStripMenuItem 粘贴PToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem 删除DToolStripMenuItem;
        private ToolStripMenuItem 查看VToolStripMenuItem;
        private ToolStripMenuItem 横道视图ToolStripMenuItem;
        private ToolStripMenuItem 属性区域ToolStripMenuItem;
        private ToolStripMenuItem 工具条ToolStripMenuItem;
        private ToolStripMenuItem 树型视图ToolStripMenuItem;
        private ToolStripMenuItem 分部分项ESToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem 补充人材机BToolStripMenuItem;
        private ToolStripMenuItem 补充子目ZToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem EFilterTSMI1;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem toolStripMenuItem1;
        private StatusStrip statusStripMain;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private Panel panel1;
        private ToolStripStatusLabel toolStripStatusLabel2;
        private ToolStripMenuItem toolStripMenuItem2;
        private ToolStripMenuItem toolStripMenuItem3;
        private ToolStripSeparator toolStripSeparator14;
        private ToolStripMenuItem toolStripMenuItem4;
        private ToolStripMenuItem toolStripMenuItem5;
        private ToolStripMenuItem toolStripMenuItem6;
        private ToolStripMenuItem toolStripMenuItem7;
        private ToolStripMenuItem toolStripMenuItem8;
        private ToolStripMenuItem toolStripMenuItem9;
        private ToolStripMenuItem toolStripMenuItem10;
        private ToolStripMenuItem toolStripMenuItem11;
        private ToolStripMenuItem toolStripMenuItem12;
        private ToolStripMenuItem toolStripMenuItem13;
        /// <summary>
        /// Fully qualified because DevExpress.XtraBars.Alerter itself is not among the using
        /// directives, only its parent namespace.
        /// </summary>
        private DevExpress.XtraBars.Alerter.AlertControl alertControl1;
        /// <summary>
        /// Any component added to this container is disposed when the container is disposed; the
        /// field stays null until assigned.
        /// </summary>
        private IContainer components;
        private ToolStripStatusLabel toolStripStatusLabel3;
        private ToolStripMenuItem toolStripMenuItem14;
        private ToolStripMenuItem toolStripMenuItem15;
        private ToolStripMenuItem toolStripMenuItem16;
        private ToolStripMenuItem toolStripMenuItem17;
        private Panel panel2;
        private Label label1;
        private Label label2;
        /// <summary>
        /// The only public field in the class, so outside code can reach and change the main
        /// toolbar directly, bypassing the private members.
        /// </summary>
        public ToolStrip tsrMain;
        private ToolStripButton 新建XToolStripButton;
        private ToolStripButton 打开GToolStripButton;
        private ToolStripButton 保存WToolStripButton;
        private ToolStripButton 打印PToolStripButton;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripButton 撤销UToolStripButton;
        private ToolStripButton 重做RToolStripButton;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripButton 剪切TToolStripButton;
        private ToolStripButton 复制CToolStripButton;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripButton 电子标书InfoToolStripButton;
        private ToolStripButton snapshotToolStripButton;
        private ToolStripButton 分析AToolStripButton;
        private ToolStripButton 一键分析AToolStripButton;
        private ToolStripButton 帮助HToolStripButton1;
        private ToolStripButton 关于AToolStripButton;
        private ToolStripButton 统计LToolStripButton;
        private ToolStripSeparator toolStripSeparator11;
        private ToolStripButton 视图VToolStripButton;
        private ToolStripSplitButton cancel0cToolStripButton7;
        private ToolStripMenuItem 模式选择BToolStripMenuItem;
        private ToolStripMenuItem NGVTooltip;
        private ToolStripButton execBbbToolStripButton8;
        private ToolStripSeparator execAAAAAToolStripSeparator7;
        private ToolStripSeparator mmmToolStripSeparator2;
        private ToolStripMenuItem newMCloudMenItm;
        private ToolStripSeparator toolStripSeparator13;
        private ToolStripSeparator toolStripSeparator12;
        private ToolStripMenuItem 智能组价ZToolStripMenuItem;
        private ToolStripMenuItem 智能组价向导GToolStripMenuItem;
        private Timer timer1;
        private Timer timer2;
        private ToolStripMenuItem toolStripMenuItem18;
        private ToolStripMenuItem toolStripMenuItem19;
        private ToolStripMenuItem toolStripMenuItem20;
        private ToolStripMenuItem toolStripMenuItem21;
        private ToolStripButton 并行计算PToolStripButton;
        private ToolStripStatusLabel toolStripStatusLabel4;
        private Timer timer3;
        private ToolStripMenuItem toolStripMenuItem22;
        private ToolStripButton toolStripButton1;
        private ToolStripButton toolStripButton2;
        private ToolStripButton toolStripButton3;
        private ToolStripSeparator toolStripSeparator15;
        private ToolStripMenuItem toolStripMenuItem23;
        private ToolStripMenuItem toolStripMenuItem24;
        private ToolStripSeparator toolStripSeparator16;
        private ToolStripMenuItem toolStripMenuItem25;
        private ToolStripMenuItem toolStripMenuItem26;
        private ToolStripMenuItem toolStripMenuItem27;
        private ToolStripMenuItem toolStripMenuItem28;
        private ToolStripMenuItem toolStripMenuItem29;
        private ToolStripMenuItem toolStripMenuItem30;
        private ToolStripMenuItem toolStripMenuItem31;
        private ToolStripMenuItem toolStripMenuItem32;
        private ToolStripMenuItem toolStripMenuItem33;
        private ToolStripMenuItem toolStripMenuItem34;
        private ToolStripMenuItem toolStripMenuItem35;
        private ToolStripMenuItem toolStripMenuItem36;

        private ToolStripMenuItem toolStripMenuItem37;
        private ToolStripSeparator toolStripSeparator17;

        private ToolStripMenuItem toolStripMenuItem38;

        private ToolStripMenuItem toolStripMenuItem39;
        private ToolStripMenuItem toolStripMenuItem40;
        private Timer timer4;

        private ToolStripMenuItem toolStripMenuItem41;
        private ToolStripMenuItem toolStripMenuItem42;
        private ToolStripMenuItem toolStripMenuItem43;
        private ToolStripMenuItem toolStripMenuItem44;
        private ToolStripMenuItem toolStripMenuItem45;
        private ToolStripMenuItem toolStripMenuItem46;
        private ToolStripMenuItem toolStripMenuItem47;
        private ToolStripMenuItem toolStripMenuItem48;
        private ToolStripMenuItem toolStripMenuItem49;
        private ToolStripMenuItem toolStripMenuItem50;
        private ToolStripMenuItem toolStripMenuItem51;
        private ToolStripMenuItem toolStripMenuItem52;
        private ToolStripMenuItem toolStripMenuItem53;
        private ToolStripMenuItem toolStripMenuItem54;
        private ToolStripMenuItem toolStripMenuItem55;
        private ToolStripMenuItem toolStripMenuItem56;
        private ToolStripMenuItem toolStripMenuItem57;
        private ToolStripStatusLabel toolStripStatusLabel5;
        private ToolStripButton toolStripButton4;
        private ToolStripSeparator toolStripSeparator18;
        private ToolStripMenuItem toolStripMenuItem58;
        private ToolStripMenuItem toolStripMenuItem59;
        private ToolStripMenuItem toolStripMenuItem60;
        private ToolStripStatusLabel toolStripStatusLabel6;
        private ToolStripButton toolStripButton5;
        private ToolStripMenuItem toolStripMenuItem61;
        private ToolStripMenuItem toolStripMenuItem62;
        private ToolStripButton toolStripButton6;
        private ToolStripSeparator toolStripSeparator19;
        private ToolStripMenuItem toolStripMenuItem63;
        private ToolStripMenuItem toolStripMenuItem64;
        private ToolStripMenuItem toolStripMenuItem65;

        private ToolStripMenuItem toolStripMenuItem66;

        /// <summary>
        /// Internal and static, so only code in this assembly can read or replace it, and all
        /// instances see the same value.
        /// </summary>
        internal static AppWorkspace activeInstance;

        /// <summary>
        /// Get-only auto-property: it can be set only in a constructor or initializer, and stays
        /// null if neither assigns it.
        /// </summary>
        public Form MainForm { get; }
        /// <summary>
        /// NoInlining keeps both accessors as real calls, so the JIT never inlines them; the value
        /// lives in this property's own backing field, not in odataProvider.
        /// </summary>
        public IDataProvider DataProvider
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        /// <summary>
        /// Field-like event: only this class can raise it, and subscribers added here are stored
        /// apart from eventActiveDocumentWorkspaceChanging.
        /// </summary>
        public event EventHandler ActiveDocumentWorkspaceChanging;

        /// <summary>
        /// Same pattern as the event above, kept apart from eventActiveDocumentWorkspaceChanged.
        /// </summary>
        public event EventHandler ActiveDocumentWorkspaceChanged;
    }
}
