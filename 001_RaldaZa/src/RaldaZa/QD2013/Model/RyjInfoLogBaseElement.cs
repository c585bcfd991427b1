/*
 * Base for records that hold an Id and a creation remark. Assign copies another record into this
 * one by taking its Id and then letting the source's AssignTo write its own fields here.
 */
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
            
            // Id is copied here, so AssignTo overrides need only copy their own fields. AssignTo
            // runs on the source and receives this as a plain object. CreateOfRemark is not copied
            // by this method.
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
