/*
 * Drives a suggestion popup. Its list box is filled from quota or list-item queries that match a
 * typed string. Init cancels any earlier token, then either queries same-ration items
 * synchronously or starts a background task that loads list or quota data. All loaded data reaches
 * the list box through AddBandList, which marshals onto the form's thread. A mouse click pushes
 * the selected item's BH through SetXmItemBh, and a double click hides the popup. LocationItem and
 * ScrollItem let the owner move the selection or the view with keys and the mouse wheel.
 */
using RaldaZa.QD2013.BaseNavigation;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QdViewShare.企业数据.Interface;
using RaldaZa.QD2013.QDCommon;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace RaldaZa.QD2013.QdViewShare.基础数据导航.Forms
{
    public partial class IntelligentDataNavigationFrm : CxBasePopupForm
    {
        /// <summary>
        /// Shared with the background task: Init sets it before starting the task, and LoadQdData
        /// and LoadDeData read it.
        /// </summary>
        private string _queryStr;

        public Action<string> SetXmItemBh { get; set; }

        public string CurRationName { get; set; }

        public string CurListName { get; set; }

        /// <summary>
        /// Replaced on each background load, so Init can cancel the previous load's token.
        /// </summary>
        CancellationTokenSource _cancelTokenSource;

        private object _lockojb = new object();
        private System.ComponentModel.IContainer components;
        private ListBox lbItems;

        public IntelligentDataNavigationFrm()
        {
            InitializeComponent();
        }

        public IntelligentDataNavigationFrm(Form owner)
        {
            Owner = owner;
            InitializeComponent();
        }

        public void Init(string queryStr, XmElementType category = XmElementType.None, string filterRation = null)
        {
            // Cancelling only flags the old token; the running task checks it after its load has
            // finished.
            if (_cancelTokenSource != null) _cancelTokenSource.Cancel();

            if (category == XmElementType.ItemCategory)
            {
                // The query is wrapped in single quotes with embedded quotes doubled, so a'b is
                // passed as 'a''b'. This branch returns without replacing _queryStr or the token
                // source.
                var childs = XmController.DeDataHelper.GetSameRationDe($"'{queryStr?.Replace("'", "''")}'", CurRationName, CurListName);
                if(childs != null)
                    AddBandList(childs);
                return;
            }

            _queryStr = queryStr;
            _cancelTokenSource = new CancellationTokenSource();

            var cancelToken = _cancelTokenSource.Token;
            // Passing the token means a load cancelled before the task starts never runs.
            Task.Factory.StartNew(() =>
            {
                Console.WriteLine("ExecuteTimeStart" + DateTime.Now);
                if(category == XmElementType.QdItem)
                    LoadQdData();
                else if(category == XmElementType.Cons)
                    LoadDeData(filterRation);
                // The check comes after the load, so a cancelled load has already added its
                // results. The form is touched only on its own thread.
                if (cancelToken.IsCancellationRequested)
                {
                    BeginInvoke(new Action(() =>
                    {
                        if (!Visible)
                        {
                            Visible = true;
                            Hide();
                        }
                    }));
                }
                Console.WriteLine("ExecuteTimeEnd" + DateTime.Now);
            },cancelToken);
        }

        /// <summary>
        /// 添加联想列表为pending，允许中途添加
        /// </summary>
        private void AddBandList(IEnumerable objects)
        {
            // When called from the background task, Invoke blocks the task until the rows are
            // added on the form's thread. Any exception is caught and ignored.
            try {
                if (InvokeRequired)
                {
                    this.Invoke(new Action(() =>
                    {
                        // New rows are appended to whatever the list already holds, so successive
                        // calls accumulate results.
                        lbItems.ClearSelected();
                        lbItems.BeginUpdate();
                        foreach (XmItem item in objects)
                            lbItems.Items.Add(item);
                        lbItems.EndUpdate();
                    }));
                }
                else
                {
                    lbItems.ClearSelected();
                    lbItems.BeginUpdate();
                    foreach (XmItem item in objects)
                        lbItems.Items.Add(item);
                    lbItems.EndUpdate();
                }
            }
            catch {}
        }

        /// <summary>
        /// 加载联想清单数据
        /// </summary>
        public void LoadQdData()
        {
            // Two LIKE conditions match the query anywhere in IndentifyCode or in FATHER. For
            // query 01, both values are %01%. How they are combined is decided by
            // CreateExpCombination.
            Expression expression = new Expression();
            expression.Property = "IndentifyCode";
            expression.PropertyType = typeof(String);
            expression.MatchType = MatchType.Like;
            expression.Value = "%" + _queryStr + "%";

            Expression expression1 = new Expression();
            expression1.Property = "FATHER";
            expression1.PropertyType = typeof(String);
            expression1.MatchType = MatchType.Like;
            expression1.Value = "%" + _queryStr + "%";

            ExpressionGroup exGroup = TranslateHelper.CreateExpCombination(new List<Expression> { expression,expression1 });

            // int.MaxValue places no practical limit on the number of rows returned.
            AddBandList(XmController.QdDataHelper.GetItemBDExpression(exGroup, XmElementType.QdItem, int.MaxValue));
        }

        /// <summary>
        /// 加载定额数据
        /// </summary>
        public void LoadDeData(string filterRation = null)
        {
            // Builds the same two LIKE conditions as LoadQdData.
            Expression expression = new Expression();
            expression.Property = "IndentifyCode";
            expression.PropertyType = typeof(String);
            expression.MatchType = MatchType.Like;
            expression.Value = "%" + _queryStr + "%";
            
            Expression expression1 = new Expression();
            expression1.Property = "FATHER";
            expression1.PropertyType = typeof(String);
            expression1.MatchType = MatchType.Like;
            expression1.Value = "%" + _queryStr + "%";

            ExpressionGroup exGroup = TranslateHelper.CreateExpCombination(new List<Expression> { expression,expression1 });

            // The outer group ANDs TYPE <> "C" with the LIKE group, so type "C" rows never match.
            XmController.QdDataHelper.GetItemBDExpression(new ExpressionGroup
            {
                Expressions = new List<ExpressionBase>
                {
                    new ExpressionGroup
                    {
                        Expressions = new List<ExpressionBase>
                        {
                            new Expression
                            {
                                Property = "TYPE",
                                PropertyType = typeof(String),
                                MatchType = MatchType.NotEqual,
                                Value = "C"
                            },
                        },
                        GroupOperatorEx = GroupOperatorEx.And
                    },
                    exGroup
                },
                GroupOperatorEx = GroupOperatorEx.And
            }, XmElementType.Cons).ForEach(quota=> AddBandList(XmController.QdDataHelper.GetSameRationDexpCondition($"'{quota.BH?.Replace("'", "''")}'", filterRation)
                    .Select(de => CreateSameDe(quota, de))));
        }

        /// <summary>
        /// Overwrites fields of quota itself with the collector row's values and returns that same
        /// object. A parent reference or parent father is copied only when the row has a non-blank
        /// one.
        /// </summary>
        private XmItem CreateSameDe(XmItem quota, XmItem collectorItem)
        {
            // FATHER is kept in ParentNodeFather before being overwritten, and only while
            // ParentNodeFather is blank. For example, with FATHER A, the first merge with a row
            // whose FATHER is B stores A, and later merges keep A.
            if(string.IsNullOrWhiteSpace(quota.ParentNodeFather))
                quota.ParentNodeFather = quota.FATHER;

            quota.Code = collectorItem.Code;
            quota.Name = collectorItem.Name;
            quota.Rate = collectorItem.Rate;
            quota.Ration = collectorItem.Ration;
            quota.Unit = collectorItem.Unit;
            quota.FATHER = collectorItem.FATHER;
            quota.Lx = collectorItem.Lx;
            quota.IndentifyCode = collectorItem.IndentifyCode;

            if(!string.IsNullOrWhiteSpace(collectorItem.ParentNodeReferenceCode))
                quota.ParentNodeReferenceCode = collectorItem.ParentNodeReferenceCode;
            if (!string.IsNullOrWhiteSpace(collectorItem.ParentNodeFather))
                quota.ParentNodeFather = collectorItem.ParentNodeFather;
            return quota; 
        }

        private void lbItems_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index < 0) return;
            // Selected rows get a light sky blue fill and a focus rectangle, whether or not the
            // list has focus.
            if (lbItems.SelectedIndices.Contains(e.Index))
            {
                e.Graphics.FillRectangle(new SolidBrush(Color.LightSkyBlue), e.Bounds);
                e.DrawFocusRectangle();
            }
            var control = (ListBox)sender;
            var brush = control.Focused && (control.SelectedIndices.Contains(e.Index) || control.SelectedIndex == e.Index)
                ? SystemBrushes.HighlightText
                : SystemBrushes.ControlText;
            // Entries that are not XmItem draw no text. Only IndentifyCode is shown.
            XmItem name = lbItems.Items[e.Index] as XmItem;
            if (name == null) return;
            e.Graphics.DrawString(name.IndentifyCode, control.Font, brush, e.Bounds);
        }

        private void lbItems_MouseClick(object sender, MouseEventArgs e)
        {
            this.SetValue();
        }

        private void lbItems_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.Hide();
        }

        public void SetValue()
        {
            // SetXmItemBh must be assigned before a click, because it is invoked whenever an
            // XmItem is selected.
            if (lbItems.SelectedItems.Count == 0) return;
            var selectItem = lbItems.SelectedItem as XmItem;
            if (selectItem != null)
                SetXmItemBh(selectItem.BH);
        }

        public void LocationItem(Keys key)
        {
            // Up moves the selection back one row, and any other key moves it forward one. For
            // example, with nothing selected (-1), Down selects row 0, while Up on row 0 gives -1
            // and is ignored.
            var keyValue = key == Keys.Up ? -1 : 1;
            var index = lbItems.SelectedIndex + keyValue;
            if (index >= 0 && index < lbItems.Items.Count)
            {
                lbItems.SelectedIndex += keyValue;
            }
        }

        private void IntelligentDataNavigationFrm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        public void ScrollItem(int delta)
        {
            // A positive delta raises TopIndex by three rows, capped at Count. For example,
            // TopIndex 5 with 7 items gives min(8, 7) = 7. A zero or negative delta lowers it by
            // three, floored at 0.
            bool isUp = delta > 0;
            var index = 0;
            if (isUp)
                index = ((lbItems.TopIndex + 3) > lbItems.Items.Count
                    ? lbItems.Items.Count
                    : lbItems.TopIndex + 3);
            else
                index = lbItems.TopIndex - 3 < 0 ? 0 : lbItems.TopIndex - 3;
            lbItems.TopIndex = index;
        }

        private void IntelligentDataNavigationFrm_SizeChanged(object sender, EventArgs e)
        {

        }

        private void InitializeComponent()
        {
            this.lbItems = new ListBox();
            this.SuspendLayout();
            this.lbItems.Name = "lbItems";
            this.lbItems.Dock = DockStyle.Fill;
            this.lbItems.BorderStyle = BorderStyle.FixedSingle;
            this.lbItems.DrawMode = DrawMode.OwnerDrawFixed;
            this.lbItems.IntegralHeight = false;
            this.lbItems.DrawItem += new DrawItemEventHandler(this.lbItems_DrawItem);
            this.lbItems.MouseClick += new MouseEventHandler(this.lbItems_MouseClick);
            this.lbItems.MouseDoubleClick += new MouseEventHandler(this.lbItems_MouseDoubleClick);
            this.ClientSize = new Size(260, 200);
            this.Controls.Add(this.lbItems);
            this.Name = "IntelligentDataNavigationFrm";
            this.Text = "智能联想";
            this.FormClosing += new FormClosingEventHandler(this.IntelligentDataNavigationFrm_FormClosing);
            this.SizeChanged += new EventHandler(this.IntelligentDataNavigationFrm_SizeChanged);
            this.ResumeLayout(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
