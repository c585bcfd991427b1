/*
 * An Xm bill item that also carries a list of De quotas and a QdTzGroup of characteristics, both
 * null until assigned.
 */
using System.Collections.Generic;

namespace RaldaZa.Framework.GcFindEngine
{
    /// <summary>
    /// 清单类区别与Qd08中的类，用于计价程序中的引擎处理
    /// </summary>
    public class Qd : Xm
    {
        private List<De> _deItems;
        /// <summary>
        /// 铜子项目
        /// </summary>
        public List<De> DeItems 
        { 
            get { return _deItems; } 
            set { _deItems = value; }
        } 

        private QdTzGroup _tzItems;
        /// <summary>
        /// 特征项目
        /// </summary>
        public QdTzGroup TzItems 
        {
            get
            {
                return _tzItems;
            }
            set 
            {
                _tzItems = value; 
            }
        }
    }
}
