/*
 * A characteristic, held as a name Mc and its content. Nr and Content read and write the same
 * field.
 */
using System;

namespace RaldaZa.Framework.GcFindEngine
{
    /// <summary>
    /// 特征信息
    /// </summary>
    public class Tz
    {

        private string _mc;
        /// <summary>
        /// 项目名称
        /// </summary>
        public string Mc 
        {
            get { return _mc; }
            set { _mc = value; }
        } 

        private string _nr;

        public string Nr
        {
            get { return _nr; }
            set { _nr = value; }
        }
        /// <summary>
        /// 获取名值对
        /// </summary>
        /// <returns></returns>
        public string GerNameValue()
        {
            // Mc "A" and Nr "B" give "A:B"; a null part becomes empty.
            return System.String.Concat(Mc, ":", Nr);
        }


        /// <summary> 特征内容（同 Nr） </summary>
        public string Content
        {
            get { return _nr; }
            set { _nr = value; }
        }
    }
}
