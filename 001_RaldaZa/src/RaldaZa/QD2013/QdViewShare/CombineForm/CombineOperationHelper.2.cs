/*
 * Keeps one static CombineOperationHelper instance and a dictionary that maps string keys to
 * OperationGroups, each holding a list of XmOperation.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using RaldaZa.QD2013;
using RaldaZa.QD2013.BaseService.UIService;
using RaldaZa.QD2013.Model;

using RaldaZa.QD2013.XmConfiger;

namespace RaldaZa.QD2013.QdViewShare.CombineForm
{
    public class CombineOperationHelper
    {
        public class OperationGroup
        {
            public List<XmOperation> Operations;
        }

        private Dictionary<string, OperationGroup> _OperationDictGroup;
        /// <summary>
        /// Created during type initialization, before the class is first used.
        /// </summary>
        private static CombineOperationHelper _Instance = new CombineOperationHelper();
    }

}
