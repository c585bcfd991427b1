using System;
using RaldaZa.QD2013.Base;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// 登录使用的应用程序行为
    /// </summary>
    [DocReadOnllCanExecute]
    public abstract class AppWorkspaceAction : AppBaseAction, IAppAction, IBaseAction, RaldaZa.QD2013.QdViewShare.Command.ICommand
    {
        /// <summary>
        /// 登录使用的应用程序行为
        /// </summary>
        public AppWorkspaceAction()
        {

        }

        /// <summary>
        /// 登录使用的应用程序行为
        /// </summary>
        /// <param name="appWorkspace"></param>
        public AppWorkspaceAction(IAppWorkspace appWorkspace)
        {

        }

        #region IAppAction 成员

        /// <summary>
        /// Each concrete action must implement this. The read-only marker on this class is not
        /// passed to subclasses, because that attribute's usage sets Inherited to false.
        /// </summary>
        public abstract void PerformAction(IAppWorkspace appWorkspace);

        /// <summary>
        /// The command's name, unless the action names its menu item otherwise.
        /// </summary>
        public virtual string MenuItemText
        {
            get { return this.CmdName; }
        }

        public virtual int ExecAccess
        {
            get { return 0; }
        }

        /// <summary>
        /// The active project is calculated after the command, unless its class carries [DisableAutoCalc].
        /// </summary>
        public virtual bool OnCalc
        {
            get { return !GetType().IsDefined(typeof(DisableAutoCalcAttribute), false); }
        }

        #endregion
    }

    /// <summary>
    /// 应用程序行为的基类
    /// </summary>
    public class AppBaseAction
    {
        /// <summary>
        /// 命令名
        /// </summary>
        public string CmdName { get; set; }

        /// <summary>
        /// 是否可执行
        /// </summary>
        /// <returns></returns>
        public virtual bool CanExecute()
        {
            // The default allows execution; subclasses override this to block it.
            return true;
        }

        /// <summary>
        /// The service the command works with, handed on from the command that starts it.
        /// </summary>
        public object Server { get; set; }

        /// <summary>
        /// The registration state handed on from the command that starts it.
        /// </summary>
        public bool IsRegistered { get; set; }

        /// <summary>
        /// The project the command works on, handed on from the command that starts it.
        /// </summary>
        public RaldaZa.QD2013.Model.Document Project { get; set; }

        /// <summary>
        /// The arguments the command was started with; none unless its starter hands some on.
        /// </summary>
        public RaldaZa.QD2013.Base.ActionArgument Argument { get; set; } = new RaldaZa.QD2013.Base.ActionArgument();
    }

    /// <summary>
    /// 表示表示操作命令的属性。
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
    public class CmdAttribute : Attribute
    {
        /// <summary>
        /// AllowMultiple lets one class carry several commands. Inherited false means a subclass
        /// does not pick these up and must declare its own.
        /// </summary>
        private string name;
        private int id;

        /// <summary>
        /// 表示操作命令
        /// </summary>
        /// <param name="name">命令名</param>
        /// <param name="id">编号</param>
        public CmdAttribute(string name, int id)
        {
            this.name = name; this.id = id;
        }
        /// <summary>
        /// 表示操作命令
        /// </summary>
        /// <param name="id">编号</param>
        public CmdAttribute(int id)
        {
            // Name stays null with this constructor.
            this.id = id;
        }
        /// <summary>
        /// 表示操作命令
        /// </summary>
        /// <param name="name">名称</param>
        public CmdAttribute(string name)
        {
            // Id stays 0 with this constructor.
            this.name = name;
        }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// 编号
        /// </summary>
        public int Id
        {
            get { return id; }
            set { id = value; }
        }
    }

    /// <summary>
    /// 表示文档只读时仍可执行的操作
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
    public class DocReadOnllCanExecuteAttribute : Attribute
    {

    }

    /// <summary>
    /// 如果有使用锁狗，请做好标签，以方便自定义系统获取操作菜单启用禁用状态，使用才锁狗兼容，否则将无法启用。
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
    public class CheckDogAttribute : Attribute
    {
        /// <summary>
        /// 如果有使用锁狗，请做好标签，以方便自定义系统获取操作菜单启用禁用状态，使用才锁狗兼容，否则将无法启用
        /// </summary>
        public CheckDogAttribute()
        {
        }
        /// <summary>
        /// 如果有使用锁狗，请做好标签，以方便自定义系统获取操作菜单启用禁用状态，使用才锁狗兼容，否则将无法启用
        /// </summary>
        /// <param name="id"></param>
        public CheckDogAttribute(string id)
        {
            // The parameterless constructor leaves Id null.
            Id = id;
        }
        private string id;

        public string Id
        {
            get { return id; }
            set { id = value; }
        }
    }

    /// <summary>
    /// 限制菜单判断是否可执行
    /// </summary>
    public abstract class CheckDocumentAttribute : Attribute
    {
        /// <summary>
        /// 判断是否还需要继续判断
        /// </summary>
        /// <param name="document"></param>
        /// <returns></returns>
        public abstract bool CanExecute(Document document);
    }

    /// <summary>
    /// 禁用自动保存
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
    public class DisableAutoSaveAttribute : Attribute
    {

    }

    /// <summary>
    /// 表示当前actin不是其他方法的集合，与DocumentMachineAction不同
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
    public class MemberActionAttribute : Attribute
    {
    }

    /// <summary>
    /// 禁用自动计算
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
    public class DisableAutoCalcAttribute : Attribute
    {
    }

    /// <summary>
    /// 有续加视图的文档操作
    /// </summary>
    /// <typeparam name="TView"></typeparam>
    public abstract class DocumentViewExpansionAction<TView> : DocumentWorkspaceAction where TView : IBaseExpansionView
    {
        /// <summary>
        /// 视图
        /// </summary>
        public TView View
        {
            get { return this.view; }
            set { this.view = value; }
        }
        TView view;

        /// <summary>
        /// 有续加视图的文档操作
        /// </summary>
        /// <param name="view"></param>
        public DocumentViewExpansionAction(TView view)
        {
            // The view is stored as given, with no null check.
            this.View = view;
        }

        /// <summary>
        /// 由命令名创建的操作, 视图在执行时取自工作区的活动续加视图
        /// </summary>
        protected DocumentViewExpansionAction()
        {
        }

        /// <summary>
        /// 默认由提供此命令的视图执行: 视图为空时取工作区的活动续加视图, 再以命令名调用视图的 PerformExpansionViewAction.
        /// 视图不处理该命令时不做任何事; 不产生撤销记录.
        /// </summary>
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            if (this.View == null && workspace != null && workspace.ActiveExpansionView is TView)
                this.View = (TView)workspace.ActiveExpansionView;
            if (this.View != null)
                this.View.PerformExpansionViewAction(this.CmdName, new System.Collections.Generic.Dictionary<string, object>());
            return null;
        }
    }


}
