/*
 * Plain serializable record for one template row, holding its path, string ID, name, kind, integer
 * sort mark and type name. Each property only reads and writes a private field, with no change
 * notification, defaults or checks, so unset strings stay null.
 */
using System;

namespace QB.Core.DataModels
{
    /// <summary>
    ///  DBinfo表的数据模型
    /// </summary>
    [Serializable]
    public class DBinfoDataModel
    {
        #region 定义
        private string path;
        private string id;
        /// <summary>
        /// Despite its name, this field backs TemPlateName, not TemplateKind.
        /// </summary>
        private string templateKind;
        /// <summary>
        /// Backs TemplateKind.
        /// </summary>
        private string mC;
        /// <summary>
        /// Stays 0 until assigned, since int fields have no null state.
        /// </summary>
        private int typeSort;
        private string typeName;

        /// <summary>
        /// 模板路径
        /// </summary>
        public string Path { get { return path; } set { path = value; } }
        /// <summary>
        /// ID
        /// </summary>
        public string ID { get { return id; } set { id = value; } }

        /// <summary>
        /// 模板名称

        /// </summary>
        public string TemPlateName { get { return templateKind; } set { templateKind = value; } }
        /// <summary>
        /// 模板种类
        /// </summary>
        public string TemplateKind { get { return mC; } set { mC = value; } }
        /// <summary>
        /// 类型标记
        /// </summary>
        public int TypeSort { get { return typeSort; } set { typeSort = value; } }
        /// <summary>
        /// 类型
        /// </summary>
        public string TypeName { get { return typeName; } set { typeName = value; } }



        #endregion
    }
}
