/*
 * Serializable carriers for a bill item and its chosen work contents, filled in and passed on as
 * whole objects.
 */
using System.Collections.Generic;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 清单定额指引交给宿主的一条清单：编号、名称、单位、工程量、定额数，及选定的工作内容（workContentDatas 与之一一对应）
    /// </summary>
    [System.Serializable]
    public class BillDetailData
    {
        public string qdBH;
        public string qdName;
        public string qdUnit;
        public double qdNum;
        public double itemNum;
        /// <summary>
        /// The two lists are matched by position, so an item added to one needs its partner added
        /// to the other at the same index.
        /// </summary>
        public List<WorkContent> workContents = new List<WorkContent>();
        public List<object> workContentDatas = new List<object>();
    }

    /// <summary>
    /// 清单的一项工作内容（或其下的定额）：名称、单位、工程量，及它在清单中的序号
    /// </summary>
    [System.Serializable]
    public class WorkContent
    {
        public string workName;
        public string workUnit;
        public double workNum;
        public int workIndex;

        public WorkContent()
        {
        }

        /// <summary>
        /// workName is left null here and is set separately.
        /// </summary>
        public WorkContent(double workNum, string workUnit, int workIndex)
        {
            this.workNum = workNum;
            this.workUnit = workUnit;
            this.workIndex = workIndex;
        }
    }
}
