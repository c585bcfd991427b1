/*
 * Holds a node's ID and ParentID, set by the constructor and writable afterwards through public
 * setters.
 */
namespace RaldaZa.QD2013.DataProcess.Module
{
    /// <summary>
    ///  综合单价分析数据类
    /// </summary>
    public class IntegratedUnitPriceNodeData
    {
        public IntegratedUnitPriceNodeData(int pID, int iParentID)
        {
            ID = pID;
            ParentID = iParentID;
        }


        public int ID { get; set; }

        public int ParentID { get; set; }
    }
}
