using RaldaZa.QD2013.Ui;
using RaldaZa.QD2013.Model.读取器;
using RaldaZa.QD2013.Util;
using RaldaZa.QD2013.DS;
using RaldaZa.Cfg;
using RaldaZa.QD2013.Model.打印;
using RaldaZa.QD2013.Model.设备;
using RaldaZa.UICollections;
using RaldaZa.QD2013.Model.编辑日志.材;
using Newtonsoft.Json;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 人材机基元
    /// </summary>
    public abstract class RyjInfoLogBaseElement : Element
    {
        /// <summary>
        /// Id
        /// </summary>
        public string Id
        {
            get 
            {
                return id;
            }
            set 
            {
                id = value;
            }
        }

        public string CreateOfRemark
        {

            get
            {
                return createOfRemark;
            }

            set
            {
                createOfRemark = value;
            }
        }

        /// <summary>
        /// 赋值
        /// </summary>
        /// <typeparam name="T">记录类型</typeparam>
        /// <param name="info">记录</param>
        public void Assign<T>(T info) where T:RyjInfoLogBaseElement
        {
            
            this.Id = info.Id;
            info.AssignTo(this);
        }
        /// <summary>
        /// 抽像的赋值
        /// </summary>
        /// <param name="obj"></param>
        protected abstract void AssignTo(object obj);
        
        private string id;
        private string createOfRemark;
    }
}
