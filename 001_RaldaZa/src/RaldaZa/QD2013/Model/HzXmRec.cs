/*
 * Two plain records. One holds a bill item's ID and list type, and GetXmTypeEnum returns the type
 * unchanged. The other holds a switch target's corresponding ID and OID.
 */
namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 消耗量所在清单项目的汇总记录：UID 为清单项目（规格）元素的标识，XmType 为其清单类别
    /// </summary>
    public class HzXmRec
    {
        public string UID { get; set; }

        public XmListType XmType { get; set; }

        public XmListType GetXmTypeEnum()
        {
            return this.XmType;
        }
    }

    /// <summary>
    /// 消耗量的切换记录：切换到的元素的对应标识与 OID
    /// </summary>
    public class HlSwitchRec
    {
        public string CORRESPONDID { get; set; }

        public string OID { get; set; }
    }
}
