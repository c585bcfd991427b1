/*
 * Attribute that tags a class with an XML configuration file name and a reload interval, at most
 * once per class.
 */
using System;

namespace RaldaZa.Framework.Core.Xml
{
    /// <summary>
    /// Xml配置文件特性类
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class XmlConfigFileAttribute : System.Attribute
    {
        private string fileName = null;

        /// <summary>
        /// Xml文件名
        /// </summary>
        public string FileName
        {
            get { return this.fileName; }
            set { this.fileName = value; }
        }

        /// <summary>
        /// Used whenever the one-argument constructor is chosen; the unit of this number is not set
        /// by this class.
        /// </summary>
        private int reloadTime = 60;
        /// <summary>
        /// 多长起时间重新加载
        /// </summary>
        public int ReloadTime
        {
            get { return this.reloadTime; }
            set { this.reloadTime = value; }
        }

        /// <summary>
        /// Xml配置文件特性类构造器
        /// </summary>
        public XmlConfigFileAttribute(string fileName)
        {
            this.fileName = fileName;
        }

        /// <summary>
        /// Same as the one-argument constructor but replaces the default interval of 60.
        /// </summary>
        public XmlConfigFileAttribute(string fileName, int reloadTime)
        {
            this.fileName = fileName;
            this.reloadTime = reloadTime;
        }
    }
}
