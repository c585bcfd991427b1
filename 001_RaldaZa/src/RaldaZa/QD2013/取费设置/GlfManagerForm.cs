/*
 * Small floating window that edits three rates of one FlList: xmfl, jgclfl and gclType, with gcfl
 * and cldcfl set to zero on the first edit. Init registers the open window in a static field that
 * closing clears, and the three values sit in static fields that outlive the window. Each edit
 * snapshots the old rates as mementos, writes the new ones, hands the mementos to the workspace
 * runner as a history entry and calls RefreshData. FlList, Workspace and RefreshData must
 * therefore be set before the window is shown.
 */
using RaldaZa.QD2013.Model;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace RaldaZa.QD2013.取费设置
{
    public partial class GlfManagerForm : Form
    {
        /// <summary>
        /// These are static, so the values survive between windows; Shown reloads them from FlList.
        /// </summary>
        static decimal Value1; //项目费率
        static decimal Value2; //甲供费率
        static decimal Value3;//以此判为取费依据——计价文件

        static GlfManagerForm _glfManagerForm;
        FlList flList;


        IDocumentWorkspace workspace;
        System.Action refreshData;

        public GlfManagerForm()
        {
            InitializeComponent();

        }

        /// <summary>
        /// 创造单例对象
        /// </summary>
        public static GlfManagerForm GetInstance()
        {

            // Throws unless Init has registered a window that is still open.
            lock (typeof(GlfManagerForm))
            {
                if (_glfManagerForm == null)
                {

                    throw new Exception("无效操作");
                }
            }

            return _glfManagerForm;
        }

        public void Init(Form owner, int left, int top)
        {
            // Only the first Init registers and shows this instance; while a window is open, later
            // calls move and show that window instead.
            if (_glfManagerForm == null)
            {
                _glfManagerForm = this;

                this.Location = new Point(left, top);
                this.Show(owner);
            }
            else
            {
                _glfManagerForm.Location = new Point(left, top);
                _glfManagerForm.Show(owner);
            }
        }
        public FlList FlList { get => flList; set => flList = value; }
        public IDocumentWorkspace Workspace { get => workspace; set => workspace = value; }
        public Action RefreshData { get => refreshData; set => refreshData = value; }

        /// <summary>
        /// Runs on both the first spinner's ValueChanged and the first button's Click.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            Value1 = numericUpDown1.Value;


            var mementos= new List<IMemento>();
            // A memento is taken only when the value really moves, so an unchanged rate adds no
            // history.
            if (FlList.xmfl.Value != Value1)
            {
                mementos.Add(FlList.xmfl.createMemento());
                FlList.xmfl.Value = Value1;
            }

                if(FlList.gcfl!=null)
            {
                FlList.gcfl.Value = 0;
            }
            if (FlList.cldcfl != null)
            {
                FlList.cldcfl.Value = 0;
            }

            // Writes the last read Value2 into jgclfl; for example, Value1 5 and Value2 3 set
            // jgclfl to 3.
            if (Value1 != Value2)
            {
                mementos.Add(FlList.jgclfl.createMemento());

                FlList.jgclfl.Value = Value2;



            }

            if (Value1 != Value3)
            {
                mementos.Add(FlList.gclType.createMemento());

                FlList.gclType.Value = Value3;

            }

            // With no snapshots, nothing is recorded and RefreshData is not called.
            if (mementos.Any())
            {
                // The action calls undoMemento on each snapshot and returns them as one history
                // entry named gcgl.
                Workspace.Runer.PerformAction(new Func<IDocumentWorkspace, IHistoryMemento>((work) =>
                {
                    mementos.ForEach(p => p.undoMemento());
                    return mementos.ToHistoryMemento("gcgl");
                }));

                RefreshData();
            }


        }


        private void button2_Click(object sender, EventArgs e)
        {
            Value2 = numericUpDown2.Value;

            var mementos = new List<IMemento>();

            if (FlList.jgclfl.Value != Value2)
            {
                mementos.Add(FlList.jgclfl.createMemento());

                FlList.jgclfl.Value = Value2;

            }

            // gclType is also rewritten to Value3 whenever Value2 and Value3 differ.
            if (Value2 != Value3)
            {
                mementos.Add(FlList.gclType.createMemento());

                FlList.gclType.Value = Value3;
 
            }

            if (mementos.Any())
            {
                Workspace.Runer.PerformAction(new Func<IDocumentWorkspace, IHistoryMemento>((work) =>
                {
                    mementos.ForEach(p => p.undoMemento());
                    return mementos.ToHistoryMemento("gcgl");
                }));

                RefreshData();

            }
        }

        private void button3_Click(object sender, EventArgs e)
        {
            Value3 = numericUpDown3.Value;

            var mementos = new List<IMemento>();

            if (FlList.gclType.Value != Value3)
            {
                mementos.Add(FlList.gclType.createMemento());

                FlList.gclType.Value = Value3;

            }


            if (Value2 != Value3)
            {
                mementos.Add(FlList.jgclfl.createMemento());

                FlList.jgclfl.Value = Value2;

            }


            if(mementos.Any())
            {
                Workspace.Runer.PerformAction(new Func<IDocumentWorkspace, IHistoryMemento>((work) =>
                {
                    mementos.ForEach(p => p.undoMemento());
                    return mementos.ToHistoryMemento("gcgl");
                }));

                RefreshData();
            }
        }

        /// <summary>
        /// Clears the registration only for the registered window; a failing focus on the owner,
        /// such as when there is no owner, is swallowed.
        /// </summary>
        private void GlfManagerForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (_glfManagerForm == this)
                _glfManagerForm = null;
            try
            {
                ((Form)sender).Owner.Focus();
            }
            catch (Exception)
            {
            }
        }

        private void GlfManagerForm_Shown(object sender, EventArgs e)
        {
            Value1 = this.FlList.xmfl.Value;
            Value3 = this.FlList.gclType.Value;
            // jgclfl is nullable here, and GetValueOrDefault reads null as 0.
            Value2 = this.FlList.jgclfl.Value.GetValueOrDefault();
            // Snapshots all three rates every time, so each showing records a history entry named
            // 管理费.
            var mems = new List<IMemento> {this.FlList.gclType.createMemento(), this.FlList.xmfl.createMemento(), this.FlList.jgclfl.createMemento() };
            this.Workspace.Runer.PerformAction(new Func<IDocumentWorkspace, IHistoryMemento>((work) =>
            {
                mems.ForEach(p=>p.undoMemento());

                return mems.ToHistoryMemento("管理费");
            }));

            RefreshData();
        }
    }
}
