/*
 * Builds the tree node for a new listing in steps. Init stores the caller's object and the listing
 * properties, InitData names the XML file when none is given, and Process turns the properties
 * into a TreeNodeData plus a host node that carries that file name. Init must come first, because
 * the other steps dereference the stored property and throw while it is null.
 */
using System.Windows.Forms;
using RaldaZa.QD2013.Data.Common.Utils;

namespace RaldaZa.QD2013.QdViewShare.基础数据导航.Forms
{
    /// <summary>
    /// 插入一条补充清单：Init 取插入的对象与清单属性，Process 做出清单的树节点（CurrentTree）与宿主要选中的节点（HostPropositry）
    /// </summary>
    public class ListingAdditionOperate
    {
        private ListingProperty _property;

        /// <summary>
        /// The caller's object as given to Init; nothing here reads it.
        /// </summary>
        public object InvokeClass { get; private set; }

        public ListingProperty Property { get { return _property; } }

        /// <summary> 插入的清单节点 </summary>
        public TreeNodeData CurrentTree { get; private set; }

        /// <summary> 宿主要选中的节点与其文件 </summary>
        public ListingHostProperty HostPropositry { get; private set; }

        /// <summary> 清理计算面板的管理器 </summary>
        public CalcPanelManager CurrentManager { get; } = new CalcPanelManager();

        public void Init(object invokeClass, ListingProperty property)
        {
            InvokeClass = invokeClass;
            _property = property;
        }

        /// <summary> 清单的文件名未给时，以文件类型与编号取名 </summary>
        public void InitData()
        {
            // For example, FileType "QD" and Bh "001" with no file name give "QD_001.xml". A name
            // that is already set is kept.
            if (string.IsNullOrEmpty(_property.XmlFileName))
                _property.XmlFileName = _property.FileType + "_" + _property.Bh + ".xml";
        }

        public void InitEvent()
        {
        }

        /// <summary> 做出清单的树节点：ID 为编号，名称为“编号 名称”，所属为目录 </summary>
        public void Process()
        {
            // For Bh "001" and Name "Earthwork", ID is "001" and Name is "001 Earthwork".
            // Condition is "替换" only when IsReplace is true, and empty otherwise.
            CurrentTree = new TreeNodeData { ID = _property.Bh, Name = _property.Bh + " " + _property.Name, ParentID = _property.CatalogId, Condition = _property.IsReplace ? "替换" : "" };
            // The host node shows the display name and is keyed by the ID, so a key lookup finds
            // it by Bh. Run InitData first, or XmlFileName may still be null.
            HostPropositry = new ListingHostProperty { Node = new TreeNode(CurrentTree.Name) { Name = CurrentTree.ID }, XmlFileName = _property.XmlFileName };
        }

        public void ProcessEvent()
        {
        }
    }

    /// <summary>
    /// 插入的清单：文件类型、编号、名称、所属目录，是否替换与是否平衡
    /// </summary>
    public class ListingProperty
    {
        public ListingProperty(string fileType, string bh, string name, string catalogId)
        {
            FileType = fileType;
            Bh = bh;
            Name = name;
            CatalogId = catalogId;
        }

        public string FileType { get; private set; }

        public string Bh { get; private set; }

        public string Name { get; private set; }

        public string CatalogId { get; private set; }

        public bool IsReplace { get; set; }

        public bool BalanceStatus { get; set; }

        public string XmlFileName { get; set; }
    }

    /// <summary>
    /// 宿主要选中的节点与其文件
    /// </summary>
    public class ListingHostProperty
    {
        public TreeNode Node { get; set; }

        public string XmlFileName { get; set; }
    }

    /// <summary>
    /// 清理计算面板：去掉面板所显示的文件，让它重新计算
    /// </summary>
    public class CalcPanelManager
    {
        public void CleanUp(CalcPanel panel)
        {
            // Only the panel's file list is cleared; a null panel throws here.
            panel.FileNames.Clear();
        }
    }
}
