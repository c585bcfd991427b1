using System;
using System.Collections.Generic;

namespace RaldaZa.QD2013.Model.组价
{
    /// <summary>
    /// 清单价模型
    /// </summary>
    public class QdxModel : XmItemModel
    {
       /// <summary>
        /// 定额单价
        /// </summary>
        private double dj;

       /// <summary>
        /// 定额序号
        /// </summary>
        private int idx;

       /// <summary>
        /// 调整
        /// </summary>
        private string qdTz;

       /// <summary>
        /// 查看调整说明
        /// </summary>
        private string qdTzView;

       /// <summary>
        /// 项目定价方式
        /// </summary>
        private XmZjfs zjfs;

       /// <summary>
        /// 包含定额
        /// </summary>
        private List<DexModel> dexs;

       /// <summary>
        /// 上传时间
        /// </summary>
        private DateTime uploadTime;

       /// <summary>
        /// 使用次数
        /// </summary>
        private int usedTimes;

        /// <summary>
        /// 人工汇总集合
        /// </summary>
        private List<QdxModel> grhzList;

        /// <summary>
        /// 已装工机汇总集合
        /// </summary>
        private List<QdxModel> yzgjList;

       /// <summary>
        /// 是否为经验值颠覆型
        /// </summary>
        private bool isJxtzxm;

        /// <summary>
        /// 定额单价
        /// </summary>
        public double DJ { get { return this.dj; } set { this.dj = value; } }

        /// <summary>
        /// 定额序号1,2,3..
        /// </summary>
        public int Idx { get { return this.idx; } set { this.idx = value; } }

        /// <summary>
        /// 调整（json格式）
        /// </summary>
        public string QdTz { get { return this.qdTz; } set { this.qdTz = value; } }

        /// <summary>
        /// 查看调整说明
        /// </summary>
        public string QdTzView { get { return this.qdTzView; } set { this.qdTzView = value; } }

        /// <summary>
        /// 项目定价方式
        /// </summary>
        public XmZjfs ZJFS { get { return this.zjfs; } set { this.zjfs = value; } }

        /// <summary>
        /// 包含定额集合
        /// </summary>
        public List<DexModel> Dexs { get { return this.dexs; } set { this.dexs = value; } }

        /// <summary>
        /// 上传时间
        /// </summary>
        public DateTime UploadTime { get { return this.uploadTime; } set { this.uploadTime = value; } }
        
        /// <summary>
        /// 使用次数
        /// </summary>
        public int UsedTimes { get { return this.usedTimes; } set { this.usedTimes = value; } }

        /// <summary>
        /// 人工汇总集合
        /// </summary>
        public List<QdxModel> GrhzList { get { return this.grhzList; } set { this.grhzList = value; } }

        /// <summary>
        /// 已装工机汇总集合
        /// </summary>
        public List<QdxModel> YzgjList { get { return this.yzgjList; } set { this.yzgjList = value; } }

        /// <summary>
        /// 是否为经验值颠覆型(江西计价)
        /// </summary>
        public bool IsJxtzxm { get { return this.isJxtzxm; } set { this.isJxtzxm = value; } }

    }
}
