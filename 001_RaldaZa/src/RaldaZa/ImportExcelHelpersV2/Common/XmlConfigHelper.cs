/*
 * Gives XML-backed configuration types one loading path. A file path goes through XElementEx.Load
 * to become an element, and each subclass turns that element into Items or its own fields through
 * the abstract Load(XElement).
 */
using RaldaZa.ImportExcelHelpersV2.Core;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Linq;

namespace RaldaZa.ImportExcelHelpersV2.Common
{
    /// <summary>
    /// Xml配置文件
    /// 子类继承该抽象类，用于获取文件数据创建集合，或者必须的实体
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public abstract class XConfigHelper<T>
    {
        /// <summary>
        /// 集合
        /// </summary>
        public List<T> Items { get; set; }

        public XConfigHelper()
        {
            this.Items = new List<T>();
        }

        /// <summary>
        /// 加载数据
        /// </summary>
        /// <param name="path"></param>
        public abstract void Load(string path);

        /// <summary>
        /// Load is called here, before any derived constructor body runs, so a subclass Load cannot
        /// rely on state those bodies set.
        /// </summary>
        public XConfigHelper(string path)
        {
            this.Load(path);
        }
    }

    public abstract class XmlConfigHelper<T> : XConfigHelper<T>
    {
        /// <summary>
        /// 文件路径
        /// </summary>
        string _path = null;

        public override void Load(string path)
        {
            // _path records the last loaded path. Load never changes the public File property.
            this._path = path;
            XElement xemTree = XElementEx.Load(path);
            this.Load(xemTree);
        }

        public XmlConfigHelper() : base() { }
        public XmlConfigHelper(string path) : base(path) { }

        public abstract void Load(XElement element);

        /// <summary>
        /// 配置文件路径(由调用者设置)
        /// </summary>
        public string File { get; set; }

        /// <summary>
        /// 新建配置对象并从文件加载
        /// </summary>
        public static THelper GetXmlConfigHelperByPath<THelper>(string path) where THelper : XmlConfigHelper<T>, new()
        {
            // The parameterless constructor is used, so Items exists before Load fills it.
            var helper = new THelper();
            helper.Load(path);
            return helper;
        }

        /// <summary>
        /// 显示出错信息
        /// </summary>
        public static void ShowErrorMsg(string message, Exception exception)
        {
            // The message and exception.Message are joined with no separator, and exception must
            // not be null.
            MessageBox.Show(message + exception.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
