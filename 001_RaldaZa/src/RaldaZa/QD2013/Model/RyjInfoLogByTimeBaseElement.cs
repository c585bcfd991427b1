using System;
using Newtonsoft.Json;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 人材机基元
    /// </summary>
    public abstract class RyjInfoLogByTimeBaseElement : RyjInfoLogBaseElement
    {
        /// <summary>
        /// 时间索引
        /// </summary>
        public string 时间索引
        {
            get
            {
                return timeIndex;
            }
            set
            {
                timeIndex = value;
            }
        }
        /// <summary>
        ///  清单项目固化时间
        /// </summary>
        public string 清单项目固化时间
        {
            get
            {
                return fixedTime;
            }
            set
            {
                fixedTime = value;
            }
        }
        /// <summary>
        /// 更新索引与Hash,当添加下条记录时,执行
        /// </summary>
        public virtual void UpdateId()
        {
            var info = this;
            var year = Convert.ToInt32(info.时间索引.Substring(0, 4));
            var month = Convert.ToInt32(info.时间索引.Substring(4, 2));
            var day =   Convert.ToInt32(info.时间索引.Substring(6, 2));
            var count=aawm.GetHashRecCount(year, month, day);
            count++;
            var newHash = aawy.GetHashcode1(info.GetHashcode2()) + "" + 
                          year.ToString("0000") +  month.ToString("00") + day.ToString("00") 
                          +count.ToString();
            // Id is assigned before the hook runs, so overrides of UpdateId(string) already see
            // the new value.
            this.Id = newHash;
                this.UpdateId(newHash);
        }
        /// <summary>
        /// 更新索引与Hash,当添加下条记录时,执行
        /// </summary>
        public virtual void UpdateId(string id)
        {
            
        }
        /// <summary>
        /// 获取Hash2
        /// </summary>
        /// <returns></returns>
        public abstract uint GetHashcode2();

        /// <summary>
        /// The log of the checks made for this record (see HdLogInfoExtension.HasError).
        /// </summary>
        public HdLogInfo LogInfo { get; set; }
        private string timeIndex;
        private string fixedTime;

        /// <summary>
        /// When the entry's files were last changed (文件更换时间) and its list (清单更换时间).
        /// </summary>
        public string Wjghsj { get; set; }

        public string Qdghsj { get; set; }
    }
}
