/*
 * A view expansion is an IExpansion that builds a WinForms Control; ViewExpansion is an abstract
 * base that leaves GenerateControl to subclasses.
 */
using System.Windows.Forms;
using RaldaZa.Framework.Common;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// 视图扩展接口
    /// </summary>
    public interface IViewExpansion : IExpansion
    {
        Control GenerateControl();
    }

    /// <summary>
    /// 视图扩展抽象基类
    /// </summary>
    public abstract class ViewExpansion : IViewExpansion
    {
        public abstract Control GenerateControl();
    }
}
