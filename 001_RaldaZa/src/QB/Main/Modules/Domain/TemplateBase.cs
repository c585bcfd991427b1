/*
 * Abstract base giving templates a name, a path and a list of data files. The class is a data
 * contract but marks none of its own members as data members, so DataContractSerializer writes
 * none of them, and the setters raise no change events even though the class derives from a
 * bindable base.
 */
using QB.Fx;
using QB.Model;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace QB.Main.Modules.Domain
{
    /// <summary>
    /// 模板基类
    /// </summary>
    [DataContract]
    [System.Runtime.InteropServices.ComVisible(false)]
    public abstract class TemplateBase : BindableBase
    {
        #region 模板基类的字段
        /// <summary>
        /// 模板名
        /// </summary>
        private string _name;

        /// <summary>
        /// 模板路径
        /// </summary>
        private string _path;
        #endregion

        #region 模板基类的 属性
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string Path
        {
            get { return _path; }
            set { _path = value; }
        }

        /// <summary>
        /// 模板的数据文件（CalcTemplate.Clone 原样复制；文件路径的列表，类型无出处）
        /// </summary>
        public List<string> DataFiles { get; set; }
        #endregion
    }

}
