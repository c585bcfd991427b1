/*
 * Copies one bill's values onto this node so a standalone bill can carry its own labour, material
 * and machine record. Every listed property is overwritten. Any property not assigned here keeps
 * the value it already had on this object.
 */
namespace RaldaZa.QD2013.QDBusiness.工程历史数据查询
{
    /// <summary>
    /// 历史数据检索结果中的人材机信息（记录文件、记录时间）所在的清单节点：
    /// 定额沿父级向上找到的第一个 GcRyjInfo 即其人材机信息；单独的清单由 QdInfo.GetRyjInfo 复制成一个。
    /// </summary>
    public class GcRyjInfo : QdInfo
    {
        /// <summary>
        /// 复制清单的各项信息（编号、名称、单位、类别、工程量、单价、特征、人材机文件与记录时间、序号、定额）。
        /// </summary>
        public void FromQDInfo(QdInfo qdInfo)
        {
            BH = qdInfo.BH;
            MC = qdInfo.MC;
            DW = qdInfo.DW;
            LB = qdInfo.LB;
            SL = qdInfo.SL;
            DJ = qdInfo.DJ;
            TZ = qdInfo.TZ;
            RyjFileId = qdInfo.RyjFileId;
            Idx = qdInfo.Idx;
            RYJJLSJ = qdInfo.RYJJLSJ;
            ImportRYJJLSJ = qdInfo.ImportRYJJLSJ;
            RationItems = qdInfo.RationItems;
        }
    }
}
