/*
 * Stores TreeList layouts in XML and works out where each layout file lives. The abstract
 * LayoutHelper handles the file and string work: it builds a document with a "config" root, passes
 * it to a subclass's SaveLayout(XmlDocument) or RestoreLayout(XmlDocument), and reads or writes
 * the file around those calls. File locations come from process-wide static settings: optional
 * path delegates, or else a folder that defaults to the executable's directory. Restoring with no
 * argument reads the default layout file, while saving with no argument writes the user layout
 * file. tlColumn holds per-column layout settings, and LayoutHelper<T> adds a stored grid
 * reference for subclasses.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Xml;
using DevExpress.XtraEditors;
using DevExpress.XtraRichEdit;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;

namespace RaldaZa.UIControl
{
    /// <summary>
    /// 工具栏及格式列
    /// </summary>
    class tlColumn{
        /// <summary>
        /// 列名
        /// </summary>
        public String ColumnName
        {
            get { return SaveColumnName; }
            set { SaveColumnName = value; }
        }

        /// <summary>
        /// 字段名
        /// </summary>
        public String FieldName
        {
            get { return SaveFieldName; }
            set { SaveFieldName = value; }
        }

        /// <summary>
        /// 列标题
        /// </summary>
        public String FieldCaption
        {
            get { return SaveFieldCaption; }
            set { SaveFieldCaption = value; }
        }

        /// <summary>
        /// 工具栏显示名称
        /// </summary>
        public String CustomizationCaption
        {
            get { return SaveCustomizationCaption; }
            set { SaveCustomizationCaption = value; }
        }

        /// <summary>
        /// 列宽
        /// </summary>
       public int ColWidth
        {
            get { return SaveColWidth; }
            set { SaveColWidth = value; }
        }

        /// <summary>
        /// 内容对齐
        /// </summary>
        public String Alignment
        {
            get { return SaveAlignment; }
            set { SaveAlignment = value; }
        }

        /// <summary>
        /// 预定义格式化类型
        /// </summary>
        public String PreDefineType
        {
            get { return SavePreDefineType; }
            set { SavePreDefineType = value; }
        }

        /// <summary>
        /// 精度格式化
        /// </summary>
        public int Precision
        {
            get { return SavePrecision; }
            set { SavePrecision = value; }
        }

        /// <summary>
        /// 可见性
        /// </summary>
        public bool IsVisible
        {
            get { return SaveIsVisible; }
            set { SaveIsVisible = value; }
        }

        /// <summary>
        /// 允许编辑
        /// </summary>
        public bool AllowEdit
        {
            get { return SaveAllowEdit; }
            set { SaveAllowEdit = value; }
        }

        /// <summary>
        /// 精度格式化名称
        /// </summary>
        public String PrecisionName
        {
            get { return SavePrecisionName; }
            set { SavePrecisionName = value; }
        }

        /// <summary>
        /// 是否展开显示
        /// </summary>
        public bool IsExpanded
        {
            get { return SaveIsExpanded; }
            set { SaveIsExpanded = value; }
        }

        /// <summary>
        /// 对应的编辑器的名称
        /// </summary>
        public String EditorName
        {
            get { return SaveEditorName; }
            set { SaveEditorName = value; }
        }

        /// <summary>
        /// 列编辑器类型
        /// </summary>
        public String EditorType
        {
            get { return SaveEditorType; }
            set { SaveEditorType = value; }
        }

        /// <summary>
        /// 编辑参数
        /// </summary>
        public String EditorParameters
        {
            get { return SaveEditorParameters; }
            set { SaveEditorParameters = value; }
        }
        /// <summary>
        /// 是否冻结列
        /// </summary>
        public bool IsFrozen
        {
            get { return SaveIsFrozen; }
            set { SaveIsFrozen = value; }
        }

        /// <summary>
        /// 是自动隐藏列
        /// </summary>
        public bool IsAutoVisibleColumn
        {
            get { return SaveIsAutoVisibleColumn; }
            set { SaveIsAutoVisibleColumn = value; }
        }

        /// <summary>
        /// 显示序号
        /// </summary>
        public int DisplayIndex
        {
            get { return SaveDisplayIndex; }
            set { SaveDisplayIndex = value; }
        }

        #region 变量域
        /// <summary>
        /// Backing fields, one per property above; the properties pass values through unchecked, so
        /// unset values stay null, 0 or false.
        /// </summary>
        string SaveColumnName;
        string SaveFieldName;
        string SaveFieldCaption;
        string SaveCustomizationCaption;

        int SaveColWidth;
        string SaveAlignment;
        string SavePreDefineType;
        int SavePrecision;
        bool SaveIsVisible;
        bool SaveAllowEdit;
        string SavePrecisionName;
        bool SaveIsExpanded;
        string SaveEditorName;
        string SaveEditorType;
        string SaveEditorParameters;
        bool SaveIsFrozen;

        bool SaveIsAutoVisibleColumn;
        int SaveDisplayIndex;
    }
    #endregion

    /// <summary>
    /// 布局记录帮助器
    /// </summary>
    public abstract class LayoutHelper : ILayoutHelper
    {
        /// <summary>
        /// 默认的TreeGrid布局保存目录
        /// </summary>
        public static string DefaultTreeGridStorePath;
        /// <summary>
        /// 用户自行指定的表格布局记录路径
        /// </summary>
        public static Func<string, string> GetTreeGridStorePath;
        /// <summary>
        /// 用户自行指定的表格布局记录路径
        /// </summary>
        public static Func<string, string> GetUserTreeGridStorePath;
        /// <summary>
        /// 设计器默认列宽乘上此系数
        /// </summary>
        public static double ColumnWidthRatio = 1.875;

        /// <summary>
        /// 保存布局
        /// </summary>
        /// <param name="document"></param>
        /// <returns></returns>
        public abstract bool SaveLayout(XmlDocument document);


        /// <summary>
        /// 还原布局
        /// </summary>
        /// <param name="document"></param>
        /// <returns></returns>
        public abstract bool RestoreLayout(XmlDocument document);

        /// <summary>
        /// 获取默认布局名
        /// </summary>
        /// <returns></returns>
        public abstract string GetDefaultName();

        /// <summary>
        /// 默认保存xml名称
        /// </summary>
        /// <returns></returns>
        public virtual string GetDefaultLayoutFile()
        {
            // A set delegate receives only GetDefaultName() and must return a full file path.
            // Otherwise the path is folder + "\\" + name + "defaultLayout.xml", with nothing
            // between name and suffix, so name "Orders" in C:\Tools gives
            // C:\Tools\OrdersdefaultLayout.xml.
            if (GetTreeGridStorePath == null)
                return GetDefaultLayoutStoredPath() + "\\" + GetDefaultName() + "defaultLayout.xml";
            else
                return GetTreeGridStorePath(GetDefaultName());
        }


        /// <summary>
        /// 获取用户布局名
        /// </summary>
        /// <returns></returns>
        public virtual string GetUserLayoutFile()
        {
            // Same scheme as the default file, with suffix "UserLayout.xml" and its own delegate,
            // so without delegates the two files differ only by suffix.
            if (GetUserTreeGridStorePath == null)
                return GetDefaultLayoutStoredPath() + "\\" + GetDefaultName() + "UserLayout.xml";
            else
                return GetUserTreeGridStorePath(GetDefaultName());
        }

        /// <summary>
        /// 获取TreeListLayout默认保存路径
        /// </summary>
        /// <returns></returns>
        protected string GetDefaultLayoutStoredPath()
        {
            // Set on first use to the executable's folder and kept in the shared static, so every
            // helper afterwards uses that folder unless a caller assigns DefaultTreeGridStorePath.
            if (DefaultTreeGridStorePath == null)
                DefaultTreeGridStorePath = Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName);

            return DefaultTreeGridStorePath;
        }

        /// <summary>
        /// 还原默认布局
        /// </summary>
        /// <returns></returns>
        public bool RestoreLayout()
        {
            // Reads the default layout file, not the user file that SaveLayout() writes, so a
            // saved user layout is not what this overload restores.
            return RestoreLayout(GetDefaultLayoutFile());
        }

        /// <summary>
        /// 保存布局
        /// </summary>
        /// <returns></returns>
        public bool SaveLayout()
        {
            // Targets the user layout file, whose path may come from GetUserTreeGridStorePath.
            string file = GetUserLayoutFile();
            return SaveLayout(file);
        }


        /// <summary>
        /// 还原布局
        /// </summary>
        /// <param name="xmlFileName"></param>
        /// <returns></returns>
        public bool RestoreLayout(string xmlFileName)
        {
            // A missing file returns false and leaves the grid unchanged; an existing file that is
            // not well-formed XML makes Load throw XmlException.
            if (File.Exists(xmlFileName))
            {
                XmlDocument document = new XmlDocument();
                document.Load(xmlFileName);
                return RestoreLayout(document);
            }
            return false;
        }

        /// <summary>
        /// 还原布局
        /// </summary>
        /// <param name="xml"></param>
        /// <returns></returns>
        public bool RestoreLayoutFromXml(string xml)
        {
            // Counterpart of SaveLayoutToXml, parsing XML text directly; malformed text throws
            // XmlException from LoadXml.
            XmlDocument document = new XmlDocument();
            document.LoadXml(xml);
            return RestoreLayout(document);
        }

        /// <summary>
        /// 保存布局到文件
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        public virtual bool SaveLayout(string file)
        {

            // The folder is created before the subclass is asked for the layout, so it exists even
            // when SaveLayout(document) returns false.
            string path = Path.GetDirectoryName(file);
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);

            XmlDocument document = new XmlDocument();
            // Subclasses receive a document whose root is an empty "config" element and add their
            // content under it.
            XmlNode root = document.CreateElement("config");
            document.AppendChild(root);
            // The file is written only when the subclass reports success; otherwise nothing is
            // written and any existing file is kept.
            if (SaveLayout(document))
            {
                document.Save(file);
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// 保存布局到XML
        /// </summary>
        /// <returns></returns>
        public virtual string SaveLayoutToXml()
        {
            XmlDocument document = new XmlDocument();
            XmlNode root = document.CreateElement("config");
            document.AppendChild(root);
            // Returns the full document text, or null when the subclass returns false.
            if (SaveLayout(document))
            {
                return document.OuterXml;
            }
            else
                return null;
        }
    }

    /// <summary>
    /// LayoutSerializatiuon types
    /// </summary>
    /// <typeparam name="T">grid</typeparam>
    public abstract class LayoutHelper<T> : LayoutHelper where T : class
    {
        /// <summary>
        /// Grid given to the constructor; because it is internal, code elsewhere in the assembly
        /// can reach it as well as subclasses.
        /// </summary>
        internal T _grid;

        /// <summary>
        /// 构建布局记录
        /// </summary>
        /// <param name="grid"></param>
        public LayoutHelper(T grid)
        {
            _grid = grid;
        }
    }
}
