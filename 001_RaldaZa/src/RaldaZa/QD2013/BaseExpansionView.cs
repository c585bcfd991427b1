using System;
using System.Collections.Generic;
using RaldaZa.Framework.Common;
using System.Windows.Forms;
using RaldaZa.QD2013.Base;
using System.Reflection;
using RaldaZa.Framework.Core;
using RaldaZa.QD2013.Model;
using System.ComponentModel.Design.Serialization;
using DevExpress.XtraGrid.Columns;
using RaldaZa.QD2013.Model.工具类.ClHz;
using DevExpress.XtraTab;
using DevExpress.XtraEditors;
using RaldaZa.QD2013.Model.材料;
using System.Reflection.Emit;
using System.Xml.Serialization;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// 续加窗体的基类
    /// </summary>
    public class BaseExpansionView : Form, IBaseExpansionView, IRuner, IMessager, IActionFactory, IActionRuner, IInitView
    {
        #region 视图操作,刷新事件

        /// <summary>
        /// 查找并设置焦点到控件
        /// </summary>
        /// <param name="Controls"></param>
        /// <param name="bHasFocus"></param>
        public void SearchFocusControls(Control.ControlCollection Controls, ref bool bHasFocus)
        {
            // Depth-first search: each control is offered focus before its children, and the walk
            // stops at the first Focus() call that returns true. Callers should pass bHasFocus as
            // false, because a true value ends the walk at the first control that has children.
            foreach (Control ctlCurrent in Controls)
            {
                bool isValidControl = ctlCurrent.Enabled == true && ctlCurrent.TabStop == true &&
                ctlCurrent.Visible == true;
                if (isValidControl)
                {
                    // bHasFocus is overwritten on every attempt. A control that refuses focus
                    // leaves it false, and the search goes on into that control's children and
                    // then its siblings.
                    bHasFocus = ctlCurrent.Focus();
                    if (bHasFocus)
                    {
                        return;
                    }
                }
                // Children are searched even when the parent was eligible but refused focus.
                if (ctlCurrent.HasChildren)
                {
                    SearchFocusControls(ctlCurrent.Controls, ref bHasFocus);
                    if (bHasFocus)
                    {
                        return;
                    }
                }
            }

        }

        /// <summary>
        /// 视图工作区
        /// </summary>
        [XmlIgnore]
        public IDocumentWorkspace Workspace { get; set; }
        #endregion


         private readonly XtraTabControl expansions;
        private readonly RaldaZa.Framework.UIBase.PopupNotifier popupDlg = new RaldaZa.Framework.UIBase.PopupNotifier();

        #region 内置文档处理操作
        public virtual bool ExistElement(ClHzItem element, params string[] matchParams)
        {
            return false;
        }
        /// <summary>
        /// 定位到匹配的视图位置
        /// </summary>
        /// <param name="location">嵌入文档视图位置</param>
        /// <returns>匹配true,失败false</returns>
        public virtual bool MatchViewLocation(ViewLocation location)
        {
            return false;
        }

        /// <summary>
        /// 根据视图位置,定位到位置
        /// </summary>
        /// <param name="location">视图位置</param>
        public virtual bool GoTo(ViewLocation location)
        {
            return false;
        }

        public virtual IDocumentWorkspace GetWorkspace()
        {
            return Workspace;
        }

        /// <summary>
        /// 定位到清单上
        /// </summary>
        /// <param name="list"></param>
        public virtual void GoTofocus(IQList list)
        {

        }
        #endregion
        public virtual void ReCalcUpdate()
        {

        }


        #region IViewExpansion 成员

        public virtual void GoTofocus(Element element)
        {

        }


        public virtual void GoTofocus(ClHzItem element, params string[] matchParams)
        {

        }
        protected override void Dispose(bool disposing)
        {
            // Apply runs before the base disposal so values still held in the editors reach memory
            // while the controls exist. It runs for both disposing true and false.
            Apply();
            base.Dispose(disposing);
        }
        /// <summary>
        /// 扩充的初始化
        /// </summary>
        /// <param name="workspace">视图工作区</param>
        public virtual void Init(IDocumentWorkspace workspace)
        {
            Workspace = workspace;
        }

        public virtual string GetName()
        {
            return this.GetType().Name;
        }
        /// <summary>
        ///  通知状态
        /// </summary>
        /// <param name="state"></param>
        public virtual void Notify(ViewNotifyState state)
        {
            switch (state)
            {
                // Clear, ReInit and RefreshData all end in the same data reload.
                case ViewNotifyState.Clear:
                case ViewNotifyState.ReInit:
                case ViewNotifyState.RefreshData:
                    this.RefreshData();
                    break;
                case ViewNotifyState.Opened:
                    this.OpenAfterRefreshData();
                    break;
                // Disposing here also runs Apply first; see Dispose(bool).
                case ViewNotifyState.BeforeDisposed:
                    Dispose();
                    break;
                case ViewNotifyState.RefreshViewLayout:
                    this.RefreshView();
                    break;
                case ViewNotifyState.RefreshActions:
                    this.UpdateActions();
                    break;
                // Any state not listed is ignored.
                default:
                    break;
            }
        }
        #endregion

        #region IBaseExpansionView 成员

        public virtual string GetText()
        {
            return this.Text;
        }

        /// <summary>
        /// 显示自定义布局设置
        /// </summary>
        public virtual void ShowGridLayoutDesigner()
        {
        }
        #endregion

        #region IMessager 成员


        /// <summary>
        /// 显示左下角消息提示信息
        /// </summary>
        /// <param name="text"></param>
        public void ShowPopMsg(string text, string caption = "提示")
        {
            // Invoke moves the call onto the thread that owns this form and blocks the caller
            // until the popup is shown. It throws if the window handle has not been created yet.
            this.Invoke(new Action(() =>
            {
                popupDlg.ShowMsg(caption, text, System.Drawing.SystemIcons.Information);
            }));
        }
        #endregion


        #region IActionRuner 成员


        public bool PerformActionAsync(IWorkspaceAction action)
        {
            bool result = false;
            // A null or non-executable action returns false without touching Workspace. Otherwise
            // Workspace must already have been set by Init.
            if (action != null && action.CanExecute())
            {
                // The action itself decides whether it joins the undo list, not the caller.
                result = Workspace.Runer.PerformActionAsync(action);
            }
            return result;
        }




        #region PerformAction 直接执行要求重写的方法

        public bool PerformAction(Func<IDocumentWorkspace, IHistoryMemento> actionFunc, bool isAsync)
        {
            // The delegate is wrapped as a workspace action so it goes through the same CanExecute
            // check and runner as any other action.
            IWorkspaceAction workspaceAction = new ActionBackupEvent(actionFunc);
            if (isAsync)
            {
                return PerformActionAsync(workspaceAction);
            }
            else
            {
                return PerformAction(workspaceAction);
            }
        }




        /// <summary>
        /// Makes the change as one step of the workspace's history, whose undo puts back what the mementos (taken before
        /// the change) hold; without a workspace the change is only made.
        /// </summary>
        public bool PerformChange(string name, List<IMemento> mementos, Action change)
        {
            if (Workspace == null)
            {
                change();
                return false;
            }
            return PerformAction(w =>
            {
                change();
                return new RaldaZa.QD2013.HistoryMementos.ElementHistoryMementoGroup(name, mementos);
            }, false);
        }

        /// <summary>
        /// A value typed into a cell of a tree of the page (the tree's SetNodeValue) goes into the property of the row's
        /// element that the cell's field names, as one step of the history (PerformValueChange).
        /// </summary>
        protected void SetNodeValueAsStep(object sender, RaldaZa.UIControl.SetNodeValueEventArgs e)
        {
            PerformValueChange((e.Node.DataRecord ?? e.Node.Tag) as Element, e.FieldName, e.Value, e.Column.Caption);
        }

        /// <summary>
        /// The value goes into the element's property of that name as one step of the workspace's history, whose undo
        /// puts the old value back (as 消耗量's typed 单价 and 数量) with the element's amount (HJ: a fee row without a
        /// base keeps its amount in the calculation); pageRecord, when given, adds the page's own record of the step, made
        /// after the change. Without an element, a property of that name or a new value nothing changes.
        /// </summary>
        protected bool PerformValueChange(Element element, string propertyName, object value, string name, Func<IMemento> pageRecord = null)
        {
            PropertyInfo property = element == null || string.IsNullOrEmpty(propertyName) ? null : element.GetType().GetProperty(propertyName);
            if (property == null || !property.CanWrite)
                return false;
            Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
            object typed = value == null || value is DBNull || (value as string == "" && type != typeof(string)) ? null : Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
            object old = property.GetValue(element, null);
            if (Equals(old, typed))
                return false;
            var mementos = new List<IMemento> { new ElementFieldMemento(element, propertyName, propertyName, old) };
            PropertyInfo amount = element.GetType().GetProperty("HJ");
            if (amount != null && amount.CanWrite && property.Name != amount.Name)
                mementos.Add(new ElementFieldMemento(element, amount.Name, amount.Name, amount.GetValue(element, null)));
            return PerformChange(name, mementos, () =>
            {
                property.SetValue(element, typed, null);
                // First in the step, so that an undo puts the values back before the page's record does (each record
                // keeps for its redo the values it finds).
                if (pageRecord != null)
                    mementos.Insert(0, pageRecord());
            });
        }

        public bool PerformAction(string goupName)
        {

            // An unavailable document refuses every named action before any resource lookup.
            if (Workspace.State == DocumentState.Unable)
                return false;
            return PerformAction(w =>
            {
                // The name is looked up in the workspace's system settings. When nothing is found
                // the delegate yields a null memento. This path always runs synchronously.
                var r = w.SystemSetter.GetObject<IResource>(goupName);
                if (r != null) return r.GetHistoryMemento();
                return null;
            }, false);
        }

        public bool PerformAction(IWorkspaceAction action)
        {
            bool result = false;
            if (action != null && action.CanExecute())
            {
                result = Workspace.Runer.PerformAction(action);
            }
            return result;

        }
        #endregion

        #region PerformElement 元素的修改,添加,删除,移动

        public bool PerformElementChange<TElement>(TElement element, Func<TElement, ElementChangeState> func, bool isPropValue = true) where TElement : Element
        {
            // Every element operation returns false with no effect until Init has set a workspace.
            if (Workspace == null)
                return false;
            return Workspace.Runer.PerformElementChange(element, func, isPropValue);
        }

        public bool PerformElementChange<TElement>(TElement element, Func<TElement, bool> func, bool isPropValue = true) where TElement : Element
        {
            if (Workspace == null)
                return false;
            return Workspace.Runer.PerformElementChange(element, func, isPropValue);
        }

        public bool PerformElementChange<TElement>(TElement element, Action<TElement> func, bool isPropValue = true) where TElement : Element
        {
            if (Workspace == null)
                return false;
            return Workspace.Runer.PerformElementChange(element, func, isPropValue);
        }

        public bool PerformElementAdd(Element element)
        {
            if (Workspace == null)
                return false;
            return Workspace.Runer.PerformElementAdd(element);
        }

        public bool PerformElementAdd(Func<Element> addFunc)
        {
            if (Workspace == null)
                return false;
            return Workspace.Runer.PerformElementAdd(addFunc);
        }

        public bool PerformElementDelete(Element e)
        {
            if (Workspace == null)
                return false;
            return Workspace.Runer.PerformElementDelete(e);
        }

        public bool PerformElementDelete(IEnumerable<Element> list)
        {
            if (Workspace == null)
                return false;
            return Workspace.Runer.PerformElementDelete(list);
        }

        public bool PerformElementMoveTo(Element e, int step)
        {
            if (Workspace == null)
                return false;
            return Workspace.Runer.PerformElementMoveTo(e, step);
        }
        #endregion


        #endregion

        public virtual bool InvokeAction(CommonActionName commonActionName)
        {
            return false;
        }

        #region IActionFactory 成员


        public IWorkspaceAction NewAction(string cmd, int cmdid)
        {
            if (Workspace != null)
            {
                // The factory is set to prefer the assembly of the concrete panel type, not this
                // base class. It is set again on every call, before the lookup.
                Workspace.ActionFactory.PreferedAssembly = GetType().Assembly;
                return Workspace.ActionFactory.NewAction(cmd, cmdid);
            }
            // Before Init there is no factory to ask, so the result is null.
            return null;
        }

        #endregion

        /// <summary>
        /// 绑定菜单等事件
        /// </summary>
        /// <param name="toolStripItemCollection"></param>
        public void BandControls(ToolStripItemCollection toolStripItemCollection)
        {
            // Declared as null first so the lambda can call itself for nested menus.
            Action<ToolStripItemCollection> loopStripItemsAction = null;//循环菜单处理
            loopStripItemsAction = list =>
            {
                foreach (ToolStripItem item in list)
                {
                    ToolStripMenuItem menu = item as ToolStripMenuItem;
                    // Separators and other non-menu items are skipped.
                    if (menu == null) continue;
                    // An item without a Tag is treated as a submenu container and only its
                    // children are wired. A tagged item is wired, and its own drop-down items are
                    // not visited.
                    if (menu.Tag == null)
                    {
                        loopStripItemsAction(menu.DropDownItems);
                    }
                    else
                    {
                        // Each call adds another handler, so binding the same menu twice runs the
                        // action twice per click.
                        menu.Click += DoActionClick;
                    }
                }
            };
            loopStripItemsAction(toolStripItemCollection);

        }

        /// <summary>
        /// Menu items of the commands prefix + name: each shows its name and carries its command as Tag, for BandControls.
        /// </summary>
        public static ToolStripItem[] CommandItems(string prefix, params string[] names)
        {
            return Array.ConvertAll(names, name => (ToolStripItem)new ToolStripMenuItem(name) { Tag = prefix + name });
        }

        public void BandControls<TControl>(Control parentControl) where TControl : Control
        {
            Action<Control.ControlCollection> action = controls =>
                {
                    foreach (Control control in controls)
                    {
                        // Only controls of type TControl are examined. Children of controls of any
                        // other type are never searched.
                        TControl c = control as TControl;
                        if (c != null)
                        {
                            if (c.Tag == null)
                            {
                                // An untagged TControl is treated as a container and searched
                                // recursively.
                                BandControls<TControl>(c);
                            }
                            else
                            {
                                // Enabled is checked only at bind time. A control that is disabled
                                // now stays unwired after it is enabled later.
                                if (c.Enabled)
                                {
                                    // The handler is a lambda, so it cannot be removed with -=
                                    // DoActionClick.
                                    c.Click += (send, e) =>
                                        {
                                            DoActionClick(send, e);
                                        };
                                }
                            }
                        }
                    }
                };
            action(parentControl.Controls);
        }


        /// <summary>
        /// 绑定actions
        /// </summary>
        public virtual void BandActions()
        {

        }

        /// <summary>
        /// 更新所有行为
        /// </summary>
        public virtual void UpdateActions()
        {
            
        }

        /// <summary>
        /// 刷新视图的数据
        /// </summary>
        public virtual void RefreshData()
        {

        }

        /// <summary>
        /// 打开之后的刷新数据
        /// </summary>
        public virtual void OpenAfterRefreshData()
        {

        }

        /// <summary>
        /// 关闭之后的刷新数据
        /// </summary>
        public virtual void CloseAfterRefreshData()
        {

        }
        protected virtual void RepaintControl() { }
        /// <summary>
        /// 刷新视图
        /// </summary>
        /// <param name="isOnlyRepaint">只仅仅刷新界面布局</param>
        public virtual void RefreshView(bool isOnlyRepaint = false)
        {
        }


        #region DoActionClick 公共方法
        /// <summary>
        /// 执行操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DoActionClick(object sender, EventArgs e)
        {
            object tag = null;
            // A sender that is neither a Control nor a ToolStripItem passes a null tag.
            if (sender is Control)
            {
                tag = (sender as Control).Tag;
            }
            else if (sender is ToolStripItem)
            {
                tag = (sender as ToolStripItem).Tag;
            }
            // tag is typed object, so this calls InvokeAction(object), not the CommonActionName
            // overload. An exception the command throws (工作特征's 请选择要操作的项目…) is told to the user, as the main
            // window's command binding tells one, and the program carries on.
            try
            {
                InvokeAction(tag);
            }
            catch (Exception ex)
            {
                RaldaZa.QD2013.Main.ClientExceptionHandle.ShowExceptionMessageBox(ex);
            }
        }

        /// <summary>
        /// 通过tag或text执行操作
        /// </summary>
        /// <param name="tag"></param>
        /// <returns></returns>
        public virtual bool InvokeAction(object tag)
        {
            // The tag of a bound menu item or button names its command; the workspace's action
            // factory finds the action with that Cmd name and the view runs it. An empty tag, or one
            // no action answers to, does nothing.
            string cmd = tag as string;
            if (string.IsNullOrEmpty(cmd))
                return false;
            IWorkspaceAction action = NewAction(cmd, 0);
            if (action == null)
                return false;
            // A view action (DocumentViewExpansionAction<TView>) works on the view that offers it:
            // its View is set to this view when this view is a TView.
            PropertyInfo viewProperty = action.GetType().GetProperty("View");
            if (viewProperty != null && viewProperty.CanWrite && viewProperty.PropertyType.IsInstanceOfType(this))
                viewProperty.SetValue(action, this, null);
            return PerformAction(action);
        }

        /// <summary>
        /// 加载命令映射的程序集支持
        /// </summary>
        /// <returns></returns>
        public virtual IEnumerable<Assembly> GetExtendActionAssemblies()
        {
            // A new list is built on each call, and overrides can add assemblies to what the base
            // returns.
            List<Assembly> result = new List<Assembly>();
            result.Add(typeof(RaldaZa.QD2013.CqQd2013AssemblyTag).Assembly);
            return result;
        }

        
        #region PerformExpansionViewAction
        /// <summary>
        /// 直接执行
        /// </summary>
        /// <param name="actionName"></param>
        /// <param name="dirObjects"></param>
        /// <returns></returns>
        public virtual bool PerformExpansionViewAction(string actionName,Dictionary<string,object> dirObjects)
        {
            // Returns true only when the typed overload returns non-null. The base returns null,
            // so this is false unless an override supplies a result.
            return PerformExpansionViewAction<object>(actionName, dirObjects) != null;
        }
        /// <summary>
        /// 有返回值的方法
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="actionName"></param>
        /// <param name="dirObjects"></param>
        /// <returns></returns>
        public virtual T PerformExpansionViewAction<T>(string actionName, Dictionary<string, object> dirObjects)
            where T : class
        {
          
            return null;
        }
        #endregion

        #endregion
        public virtual void SetFontSize(int size)
        {

        }

        #region 公共界面事件

        public virtual void SetEditState(bool readOnly)
        {

        }
        /// <summary>
        /// 强制恢复布局，。
        /// 发生关闭对话框，还有最大最小化，导致布局回变化，导致展开按钮会隐藏到最右边工具栏中
        /// </summary>
        public virtual void ForceResetDock()
        {

        }



        #region 查找下一条 第一个单元格编辑框 , 第一列是类型，最后一列是单价或则合价
        public virtual bool IsInFirstColumnEditor()
        {
            return false;
        }

        public virtual bool IsInLastColumnEditor()
        {
            return false;
        }
        #endregion


        /// <summary>
        /// 设置表格表体显示状态
        /// </summary>
        /// <param name="isvisiable"></param>
        public virtual void SetBzzjState(bool isvisiable)
        {
            
        }

        #endregion
        #region 公用操作
        #region Apply 界面数据实时到内存

        public virtual void Apply()
        {
           
        }
        #endregion



        /// 公用的定额操作

        #region DyDe 点击定额查询语

        public virtual void DyDe()
        {
            
        }

        #endregion
        #region UnLockDyDe 点击锁定定额操作
        /// <summary>
        /// 锁定定额操作
        /// 系统——设置——表格选项——工程造价——清单定额——定额——锁定定额；
        /// 【反向操作非Cx模式】第一种情况：在“锁定定额”列选择之后，“是否单项锁定”列会自动重算为“是”。反之，则会重算为“否”。
        /// 【反向操作Cx模式】则相反，重算为"否"和"是"
        /// </summary>
        /// <param name="reverse">是否反向执行</param>
        /// <returns></returns>
        public virtual int UnLockDyDe(bool reverse = false)
        {
            return 0;
        }
        #endregion

        #region ChangeOnlyChangeBH 设置为修改清单编号不重算
        public virtual void ChangeOnlyChangeBH(bool check)
        {
             
        }

        #endregion

       /// <summary>
       /// 界面是否获得焦点
       /// </summary>
       /// <returns></returns>
        public virtual bool IsFocusQdNavigation()
        {
            return false;
        }
        #region 替换功能 ,findPos 是查找到的对象，或则是空
        #region 自动替换 , 这个是直接通过类型 修改或添加，jglItem材料价取到当前定额用量
        /// <summary>
        /// 自动替换材料
        /// </summary>
        /// <param name="jgclItem"></param>
        /// <param name="ChangeDemc">是否优先采用定额名称</param>
        /// <param name="rbnLb">人工材料机类别</param>
        /// <returns></returns>
        public virtual bool ReplaceMaterial(DwJgclItem jgclItem, bool ChangeDemc, double djxs, string rbnLb, ref HLItem newhl)
        {
            return false;
        }

        #endregion
        #region 替换功能 ,findPos 是查找到的要替换的定额材料glItem
        /// <summary>
        /// 添加材料
        /// </summary>
        /// <param name="jgclItem"></param>
        /// <param name="ChangeDemc">是否优先采用定额名称</param>
        /// <param name="rbnLb">人工材料机类别</param>
        /// <returns></returns>
        public virtual bool AddMaterial(DwJgclItem jgclItem, bool ChangeDemc, double clyl, double djxs, string rbnLb, ref HLItem newhl)
        {
            return false;
        }
        /// <summary>
        /// 重算定额计价材料
        /// </summary>
        /// <param name="jgclItem"></param>
        /// <param name="ChangeDemc"></param>
        /// <param name="clyl"></param>
        /// <param name="djxs"></param>
        /// <param name="rbnLb"></param>
        /// <param name="doRefresh"></param>
        /// <returns></returns>
        public virtual bool AddMaterialToDe(DwJgclItem jgclItem, XmItem targetDe, bool ChangeDemc, double clyl, double djxs, string rbnLb, bool doRefresh = true)
        {
            return false;
        }

        #endregion

        #region 替换功能 ,findPos 是查找到的要替换的定额材料glItem
        /// <summary>
        /// 插入材料
        /// </summary>
        /// <param name="jgclItem"></param>
        /// <param name="ChangeDemc">是否优先采用定额名称</param>
        /// <param name="rbnLb">人工材料机类别</param>
        /// <returns></returns>
        public virtual bool InsertMaterial(DwJgclItem jgclItem, bool ChangeDemc, double clyl, double djxs, string rbnLb)
        {
            return false;
        }
        #endregion


        #region 替换功能 ,findPos 是查找到的要替换的定额材料glItem

        #region 替换
        /// <summary>
        /// 替换主材
        /// </summary>
        /// <param name="ChangeDemc"></param>
        /// <param name="clyl"></param>
        /// <param name="djxs"></param>
        /// <returns></returns>
        public virtual bool ReplaceZycl(DwZyClSbItem zyclItem, bool ChangeDemc, double clyl, double djxs)
        {
            return false;
        }  
        public virtual bool ReplaceZycl(XmZyClSbItem zyclItem, bool ChangeDemc, double clyl, double djxs)
        {
            return false;
        }  
        #endregion

        #region 将主材设置为修改状态,并修改主材价
        public virtual bool AddZycl(DwZyClSbItem zyclItem, bool ChangeDemc, double clyl, double djxs)
        {
            return false;
        }

        public virtual bool AddZycl(XmZyClSbItem zyclItem, bool ChangeDemc, double clyl, double djxs)
        {
            return false;
        }
        #endregion
        
        

        /// <summary>
        /// 一般是添加人工工程量。用工程量×定额价格作
        /// </summary>
        /// <param name="jgclItem"></param>
        /// <param name="rbnLb">人工材料机类别</param>
        /// <returns></returns>
        public virtual bool ReplaceZc(DwJgclItem jgclItem, string rbnLb, double clyl, double djxs, ref HLItem newhl)
        {
            return false;
        }
        /// <summary>
        /// 首个定额子目转到下一条，可跳转了
        /// </summary>
        public virtual void GoToFocusNextXmItem(XmElementType nextXmType, XmElementType finallXmType)
        {
             
        }
        public virtual bool ReplaceZc(XmZyClSbItem jgclItem, string rbnLb, double clyl, double djxs, ref HLItem newhl)
        {
            return false;
        }

        public virtual bool ReplaceZc(DwZyClSbItem jgclItem, string rbnLb, double clyl, double djxs, ref HLItem newhl)
        {
            return false;
        }

        #endregion

        #endregion
        #endregion

        public virtual void ToFind(XmItem xm,XmListType xmListType)
        {

        }

        /// <summary>
        /// 滚动条当前所在选项卡中的序号
        /// </summary>
        public int ActivePageNumInTabCtrl
        {
            get;
            set;
        }
        

        #region 处理所有续加的工作组选项卡
        /// <summary>
        /// 主选项卡
        /// </summary>
        protected virtual XtraTabControl Expansions
        {
            get
            {
                return expansions;
            }
        }

        /// <summary>
        /// 需要切换到实际操作的 tab 项
        /// </summary>
        /// <param name="page"></param>
        /// <returns></returns>
        protected bool SelectPage(XtraTabPage page)
        {
            // Expansions is virtual, so a derived panel can supply the tab control. A null control
            // or a null page gives false and changes nothing.
            if (Expansions == null)
            {
                return false;
            }
            if (page == null)
            {
                return false;
            }
            // Every other page is hidden, leaving only the chosen one visible. A page that is not
            // in this control hides all pages and still returns true.
            foreach (XtraTabPage x in Expansions.TabPages)
            {
                if (x != page)
                {
                    x.PageVisible = false;
                }
                else
                {
                    x.PageVisible = true;
                    Expansions.SelectedTabPage = x;
                }
            }
            return true;
        }

        private readonly System.Collections.Generic.Dictionary<long, bool> _uiBookmark = new System.Collections.Generic.Dictionary<long, bool>();

        /// <summary>
        /// 视图工作区的文件（没有工作区时为空）
        /// </summary>
        [XmlIgnore]
        public RaldaZa.QD2013.Model.Document Document
        {
            get { return Workspace == null ? null : Workspace.Document; }
        }

        /// <summary>
        /// 视图中树节点的展开（真）或折叠（假）状态，按元素标识
        /// </summary>
        [XmlIgnore]
        public System.Collections.Generic.Dictionary<long, bool> UIBookmark
        {
            get { return _uiBookmark; }
        }

        /// <summary>
        /// 视图所操作的元素：工作区的当前分部和它下面的元素（没有当前分部时为空）
        /// </summary>
        [XmlIgnore]
        public RaldaZa.QD2013.Model.RationSuit RationSuit
        {
            get { return Workspace == null || Workspace.ActiveCatalog == null ? null : new RaldaZa.QD2013.Model.RationSuit(Workspace.ActiveCatalog); }
        }

        /// <summary>
        /// 视图工作区的文件是否已修改（没有文件时为假，设置不起作用）
        /// </summary>
        [XmlIgnore]
        public bool IsModified
        {
            get { return Document != null && Document.IsModified; }
            set { if (Document != null) Document.IsModified = value; }
        }

        /// <summary>
        /// 视图显示工程量的小数位数
        /// </summary>
        [XmlIgnore]
        public int DotQty { get; set; } = 3;
        #endregion

    }
}
