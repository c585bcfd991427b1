/*
 * Represents one bill item as a summary object, along with a list of such sources. Built from an
 * XmItem, it copies the item's CorrespondId and fills both XmCode and HJXMCODE with the item's
 * code; the two remain separately settable.
 */
using System.Collections.Generic;

namespace RaldaZa.QD2013.Model.工具类.ClHz
{
    /// <summary>
    /// 汇总对象：材料汇总来源中的一个清单项目；消耗量按它的对应标识（CORRESPONDID）与项目编码（HJXMCODE）归到它下面
    /// </summary>
    public class HzObject : ClHzItem
    {
        public HzObject()
        {
        }

        public HzObject(XmItem xm)
        {
            this.Xm = xm;
            this.CORRESPONDID = xm.CorrespondId;
            this.XmCode = xm.XmCode;
            this.HJXMCODE = xm.XmCode;
        }

        /// <summary> 来源的清单项目 </summary>
        public XmItem Xm { get; private set; }

        public string CORRESPONDID { get; set; }

        public string XmCode { get; set; }

        public string HJXMCODE { get; set; }
    }

    /// <summary>
    /// 材料汇总的来源列表；XmTypes 为来源项目的类别名（如“工程量清单项目”）
    /// </summary>
    public class ClHzLyList : List<HzObject>
    {
        public string XmTypes { get; set; }
    }
}
