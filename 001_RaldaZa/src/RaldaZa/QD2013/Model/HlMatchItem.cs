/*
 * Consumption entry built from a chosen material. The Mat* properties that map to inherited fields
 * only forward to them, so setting either side changes both; the other Mat* properties hold extra
 * material data of their own. All of them are excluded from XML serialization, so when saved only
 * the inherited fields carry the matched values.
 */
using System.Xml.Serialization;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 由所选材料做成的一条消耗量：Mat* 是材料的各值，编码、名称、单位、单价、数量、备注、含量即消耗量的 BH、MC、DW、DJ、SL、Remark、Cyl
    /// </summary>
    public class HlMatchItem : HLItem
    {
        [XmlIgnore] public string MatBm { get { return BH; } set { BH = value; } }
        [XmlIgnore] public string MatName { get { return MC; } set { MC = value; } }
        [XmlIgnore] public string MatDw { get { return DW; } set { DW = value; } }
        [XmlIgnore] public double MatDj { get { return DJ; } set { DJ = value; } }
        [XmlIgnore] public double MatSl { get { return SL; } set { SL = value; } }
        [XmlIgnore] public string MatBz { get { return Remark; } set { Remark = value; } }
        [XmlIgnore] public double MatCyl { get { return Cyl; } set { Cyl = value; } }

        /// <summary> 材料的总价（主材费） </summary>
        [XmlIgnore] public double MatZfy { get; set; }

        /// <summary> 暂估材料：1 是，0 否 </summary>
        [XmlIgnore] public int MatZGFlag { get; set; }

        /// <summary> 材料的工程码 </summary>
        [XmlIgnore] public string MatGCM { get; set; }

        /// <summary> 材料的规费单价 </summary>
        [XmlIgnore] public double MatGFDJ { get; set; }

        /// <summary> 材料的扩展信息 </summary>
        [XmlIgnore] public string Ext { get; set; }
    }
}
