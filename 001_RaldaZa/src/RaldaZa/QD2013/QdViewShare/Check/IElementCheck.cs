/*
 * Contract for one element check. Check tests an Element, DefaultFixProblem tries a fix on it, and
 * WorkSpace can be both read and set.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.工具类.ClHz;

namespace RaldaZa.QD2013.QdViewShare.Check
{
    public interface IElementCheck
    {
        /// <summary>
        /// clHzHelper defaults to null, so a caller may omit it and implementations receive null.
        /// </summary>
        bool Check(Element element, ClHzHelper clHzHelper = null);

        /// <summary>
        /// 检查项的名字
        /// </summary>
        string Name
        {
            get;
        }
        /// <summary>
        /// 工作空间
        /// 在初始化的时候被设置
        /// 其他类如果想获得工作空间请使用这个属性
        /// </summary>
        IDocumentWorkspace WorkSpace
        {
            get;
            set;
        }

        /// <summary>
        /// 使用默认方式修复问题
        /// </summary>
        bool DefaultFixProblem(Element element);
    }
}
