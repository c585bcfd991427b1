/*
 * The 辅助定额 operation guards DoAction against a null item or workspace. It also holds a
 * process-wide string set that is created the first time it is requested.
 */
using System.Collections.Generic;
using XmModel = RaldaZa.QD2013.Model;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QdViewShare.CombineForm;

namespace RaldaZa.QD2013.QdViewShare.CombineForm.Actions
{
    /// <summary>
    /// 批量定额添加不想要关注这些。但它的内容都是由清单转化过来
    /// xmitem是树中内容，给delitem使用
    /// </summary>

    public class 辅助定额 : XmOperation
    {
        public override void DoAction(XmOperationArgs args)
        {
            var xmItem = args.XmItem;

            var workspace = args.WorkspaceDoc;
            if (xmItem == null || workspace == null)
            {
                return;
            }

        }
       
        private static HashSet<string> _fzDeXhlMcs;

        /// <summary>
        /// The first call creates the static set and later calls return that same instance. The set
        /// starts empty, and duplicate strings collapse into one entry.
        /// </summary>
        private static HashSet<string> GetFzDeXhlMcs()
        {
            if(_fzDeXhlMcs==null)
            {
                _fzDeXhlMcs=new HashSet<string>();
                

            }

            return _fzDeXhlMcs;
        }
    }

   
   
}
