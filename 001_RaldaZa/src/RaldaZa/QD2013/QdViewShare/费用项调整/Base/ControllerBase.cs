/*
 * Default base for adjustment controllers implementing IController. It keeps the workspace and
 * gives every member an empty body or a neutral result, so subclasses override only what they
 * need.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QdViewShare.Common;
using DevExpress.XtraTreeList;

namespace RaldaZa.QD2013.QdViewShare.费用项调整.Base
{
    public abstract class ControllerBase:IController
    {
        protected readonly IDocumentWorkspace workspace;

        public ControllerBase(IDocumentWorkspace _workspace)
        {
            workspace = _workspace;
        }

        /// <summary>
        /// Returns null unless overridden, so the base supplies no tree list.
        /// </summary>
        public virtual TreeList GetTreeList()
        {
            return null;
        }

        public virtual string AdjustTypeName()
        {
            return "";
        }

        public virtual void RefreshData(bool showAll)
        {
        }

        //执行报价书询价处理
        public virtual void AllowGetResults(bool allowGetResults)
        {
        }

       

        public virtual void GetResults()
        {
        }

        public virtual void ResetKzjFile(Document kzjdoc, bool kzjFileADWQF)
        {
        }

        /// <summary>
        /// This method is not virtual, so subclasses cannot override its empty body.
        /// </summary>
        public void ResetMethodsParameter()
        {
        }

        public virtual void BtnOK(bool showAll, bool recordMemento)
        {
        }

        public virtual void BtnCancle()
        {
        }

        //执行全选操作
        public virtual void CheckAll()
        {
        }

        //执行全不选操作
        public virtual void UncheckAll()
        {
        }
    }
}
