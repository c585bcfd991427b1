/*
 * Base for element checks. Each concrete check implements Check and carries ElementCheckAttribute,
 * whose Name is read back by reflection through both Name and GetName. SetCheckResult looks up the
 * configured check entry by the subclass's full type name and replaces the workspace's active
 * error list with a single result for the element. WorkSpace must be set before SetCheckResult is
 * called.
 */
using System;
using System.Linq;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.工具类.ClHz;

namespace RaldaZa.QD2013.QdViewShare.Check
{
    public abstract class ElementCheck:IElementCheck
    {

        public abstract bool Check(Element element, ClHzHelper clHzHelper = null);

        public string Name
        {
            get {
                // inherit is false and GetType() is the runtime type, so the attribute must sit on
                // the concrete class itself. Without it, First() throws InvalidOperationException.
                return this.GetType().GetCustomAttributes(typeof(ElementCheckAttribute), false)
                   .Select(p => p as ElementCheckAttribute)
                   .First()
                   .Name;
            }

        }

        public IDocumentWorkspace WorkSpace { get; set; }




        /// <summary>
        /// Virtual, so a subclass can return a name without relying on the attribute.
        /// </summary>
        public virtual string GetName()
        {
            return this.GetType().GetCustomAttributes(typeof(ElementCheckAttribute), false)
                .Select(p => p as ElementCheckAttribute)
                .First()
                .Name;
        }

        /// <summary>
        /// Default result: no automatic fix was applied.
        /// </summary>
        public virtual bool DefaultFixProblem(Element element)
        {
            return false;
        }

        public void SetCheckResult(Element element,string errorInfo)
        {
            // Matches the setting's ClassName to this subclass's full type name; when nothing
            // matches, nothing is recorded.
            var check = ElementCheckSetting.ElementChecks.FirstOrDefault(
               p => p.ClassName == this.GetType().FullName);
            if (check != null)
            {

                //验证设置错误
                ElementCheckResult checkResult = new ElementCheckResult();
                checkResult.CheckItem = check;
                checkResult.ElementId = element.ElementId;
                checkResult.ErrorInfo = errorInfo;
                checkResult.Element = element;
                //检查选项
                this.WorkSpace.ActiveElementErrors.Clear();
                this.WorkSpace.ActiveElementErrors.Add(checkResult);
            }
        }
    }
    /// <summary>
    /// 验证类特性
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ElementCheckAttribute : Attribute
    {
        public ElementCheckAttribute(string name)
        {
            this.Name = name;
        }

        /// <summary>
        /// 验证名称
        /// </summary>
        public string Name
        {
            get;
            private set;
        }
    }
}
