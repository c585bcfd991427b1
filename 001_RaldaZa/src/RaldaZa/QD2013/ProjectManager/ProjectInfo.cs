/*
 * Holds one project's descriptive metadata as a serializable set of string, date and path
 * properties. Callers can read any public property by name through GetPropertyValue, which uses
 * reflection. DocPath, LastModifyTime and Jjlx keep no state of their own; they read and write
 * FilePath, LastWriteTime and PriceModel, so both names always see the same value.
 */
using System;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Data;

using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.ProjectManager
{
    /// <summary>
    /// Marking the type Serializable lets BinaryFormatter write its fields, and because the alias
    /// properties add no fields, only the underlying values are stored.
    /// </summary>
    [Serializable]
    public class ProjectInfo
    {
        public string ProjectNum { get; set; }
        public string Name { get; set; }
        public string ProjectCost { get; set; }
        public string PriceModel { get; set; }
        public string ProjectType { get; set; }
        public string Region { get; set; }
        public string GcRation { get; set; }
        public string Jsdw { get; set; }
        public string ConstructionFormat { get; set; }
        public string Area { get; set; }
        public string Indicators { get; set; }
        public string FileStatus { get; set; }
        public string Operation { get; set; }
        public string DefaultRation { get; set; }

        public DateTime CreateTime { get; set; }
        public DateTime LastAccessTime { get; set; }
        public DateTime LastWriteTime { get; set; }

        public string Zxwjrq { get; set; }
        public string FilePath { get; set; }
        public string Ext { get; set; }
       
        public string FileName { get; set; }
        public string FileDir { get; set; }
        public string PYM { get; set; }
        public string BZLB { get; set; }
        public string GroupID { get; set; }

        public string PayTaxMode { get; set; }

        /// <summary>
        /// BS always yields an empty string and has no setter. It is a separate member from Bs
        /// below because C# names are case-sensitive, so GetPropertyValue("BS") returns "" while
        /// GetPropertyValue("Bs") returns whatever was set.
        /// </summary>
        public string BS { get { return ""; } }

        private string _projectProfessional;
        public string ProjectProfessional
        {
            get { return _projectProfessional; }
            set { _projectProfessional = value; }
        }

        //关联的图片文件全路径
        public string ImageSrc { get; set; }


        /// <summary>
        /// 得到指定属性的值
        /// </summary>
        public object GetPropertyValue(string name)
        {
            // Lookup is by exact, case-sensitive name among public properties. For example,
            // "DocPath" finds the alias and so yields the FilePath value.
            PropertyInfo pi = this.GetType().GetProperty(name);
            if (pi != null)
            {
                return pi.GetValue(this, null);
            }
            else
            {
                // A name with no matching property gives null, which is the same result as a
                // matching property whose value is null, so callers cannot tell the two cases
                // apart.
                return null;
            }
        }

        public string ZbTemplate
        {
            set;
            get;
        }

        /// <summary>
        /// 项目标识（存入自定义定额库的子目所属项目，见 RationNavigationManager.InsertRations）
        /// </summary>
        public string ProjectUID { get; set; } = string.Empty;

        /// <summary>选择模版新建控件's 编号 of the file (its column Bs); empty unless set.</summary>
        public string Bs { get; set; }

        /// <summary>选择模版新建控件's 路径: the file's full path (FilePath).</summary>
        public string DocPath
        {
            get { return FilePath; }
            set { FilePath = value; }
        }

        /// <summary>选择模版新建控件's 修改时间 (LastWriteTime).</summary>
        public DateTime LastModifyTime
        {
            get { return LastWriteTime; }
            set { LastWriteTime = value; }
        }

        /// <summary>选择模版新建控件's 计价类型 (PriceModel).</summary>
        public string Jjlx
        {
            get { return PriceModel; }
            set { PriceModel = value; }
        }
    }
}
