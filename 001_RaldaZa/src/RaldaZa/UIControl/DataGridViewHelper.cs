/*
 * Rebuilds a WinForms DataGridView's columns from an XML layout file and remembers that file's
 * path so the layout can later be copied elsewhere. LoadFromMyConfig and RestoreLayoutFromXml load
 * the document and hand it to InitGrid. InitGrid replaces every column with a leading checkbox
 * column, followed by one column per //Layout/Columns/Column node. It then freezes a number of
 * leading columns read from //Layout/Frozen/Column. The grid must be set, through the constructor
 * or Grid, before a layout is loaded, and the nested TransFormateHelper turns a
 * "key:text;key:text;" parameter string into combo-box item texts.
 */
using RaldaZa.UIControl.Properties;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace RaldaZa.UIControl
{
    /// <summary>
    /// 表格布局配置辅助类
    /// </summary>
    public class DataGridViewHelper
    {
        private System.Windows.Forms.DataGridView dataGrid;
        private string xmlLayout;

        /// <summary>
        /// 列表配置对象
        /// </summary>
        public System.Windows.Forms.DataGridView Grid
        {
            get
            {
                return this.dataGrid;
            }
            set
            {
                this.dataGrid = value;
            }
        }
        /// <summary>
        /// 外部配置表布局数据
        /// </summary>
        public string XmlLayout
        {
            get
            {
                return this.xmlLayout;
            }
            set
            {
                this.xmlLayout = value;
            }
        }
        /// <summary>
        /// 布局使用配置内部数据
        /// </summary>
        private XmlDocument LayoutConfig { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        public DataGridViewHelper()
        {
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="grid">列表配置对象</param>
        public DataGridViewHelper(DataGridView grid)
        {
            this.dataGrid = grid;
        }
        /// <summary>
        /// 配置表格布局
        /// </summary>
        /// <param name="configPath">配置路径</param>
        /// <returns>xml配置路径</returns>
        public string LoadFromMyConfig(string configPath)
        {
            string text;
            // The path is stored before restoring, so XmlLayout already points at the file if
            // loading or building the grid throws.
            this.xmlLayout = (text = configPath);
            this.RestoreLayoutFromXml(configPath);
            return text;
        }
        /// <summary>
        /// 保存表格布局
        /// </summary>
        /// <param name="path">配置路径</param>
        /// <returns>是否保存成功</returns>
        public bool SaveToMyConfig(string path)
        {
            // Null and empty XmlLayout both mean no layout has been loaded; otherwise the layout
            // file is copied as it is on disk, overwriting any existing file at path.
            if ((this.XmlLayout ?? "").Equals(""))
            {
                return false;
            }
            File.Copy(this.XmlLayout, path, true);
            return true;
        }
        /// <summary>
        /// 布局重置
        /// </summary>
        /// <param name="configPath">xml配置路径</param>
        public void RestoreLayoutFromXml(string configPath)
        {
            XmlDocument xmlDocument = new XmlDocument();
            // With no resolver, the XmlDocument does not fetch external DTDs or entities that the
            // layout file refers to.
            xmlDocument.XmlResolver = null;
            this.xmlLayout = (configPath ?? "");
            // A null or empty path leaves the grid untouched and resets the remembered layout path
            // to an empty string.
            if (!this.xmlLayout.Equals(""))
            {
                xmlDocument.Load(this.XmlLayout);
                this.InitGrid(xmlDocument);
            }
        }
        /// <summary>
        /// 初始化表格
        /// </summary>
        /// <param name="config">xml解析器</param>
        /// <returns>初始化是否成功</returns>
        private bool InitGrid(XmlDocument config)
        {
            if (config == null)
            {
                return false;
            }
            this.LayoutConfig = config;
            for (int i = 0; i < this.Grid.Columns.Count; i++)
            {
                this.Grid.Columns[0].Visible = false;
            }
            // All existing columns are dropped, so each load replaces the previous layout instead
            // of merging into it.
            this.Grid.Columns.Clear();
            // cbCheckBox is added first and so holds column index 0, ahead of every column defined
            // in the XML.
            DataGridViewCheckBoxColumn value = new DataGridViewCheckBoxColumn
            {
                Name = "cbCheckBox"
            };
            this.Grid.Columns.Add(value);
            XmlNodeList xmlNodeList = this.LayoutConfig.SelectNodes("//Layout/Columns/Column");
            int num = 1;
            foreach (XmlNode xmlNode in xmlNodeList)
            {
                if (xmlNode.Name.Equals("Column"))
                {
                    DataGridViewColumn dataGridViewColumn = new DataGridViewTextBoxColumn();
                    // EditorType values 0 to 3 pick one of the custom column classes; a missing,
                    // empty or other value keeps the plain DataGridViewTextBoxColumn created just
                    // above.
                    if (xmlNode.Attributes["EditorType"] != null && xmlNode.Attributes["EditorType"].Value != "")
                    {
                        switch (Utils.ToInt(xmlNode.Attributes["EditorType"].Value))
                        {
                            case 0:
                                dataGridViewColumn = new RaldaZa.UIControl.DataGridViewTextBox();
                                break;
                            case 1:
                                dataGridViewColumn = new RaldaZa.UIControl.DataGridViewTextComboBox();
                                break;
                            case 2:
                                dataGridViewColumn = new RaldaZa.UIControl.DataGridViewImageDropdownButton();
                                break;
                            case 3:
                                dataGridViewColumn = new RaldaZa.UIControl.DataGridViewTextButton();
                                break;
                        }
                    }
                    // For the column captioned 编码, the header cell is an arrow header only when
                    // EditorParameters is exactly "0:正常;1:安装;"; any other value gives a text-box
                    // header cell.
                    if (xmlNode.Attributes["FieldCaption"].Value.Equals("编码"))
                    {
                        dataGridViewColumn.HeaderCell = xmlNode.Attributes["EditorParameters"].Value.Equals("0:正常;1:安装;") ? (DataGridViewColumnHeaderCell)new RaldaZa.UIControl.DataGridViewArrowHeaderCell() : new RaldaZa.UIControl.DataGridViewTextBoxHeaderCell();
                    }
                    if (xmlNode.Attributes["EditorParameters"] != null && xmlNode.Attributes["EditorParameters"].Value != "")
                    {
                        // Type.GetType with throwOnError set to false leaves ValueType null when
                        // the named type cannot be found.
                        dataGridViewColumn.ValueType = Type.GetType(xmlNode.Attributes["ValueType"].Value, false);
                        if (!xmlNode.Attributes["FieldCaption"].Value.Equals("编码"))
                        {
                            try
                            {
                                // Splits each row's ccID cell value on '.', looks up a Node for
                                // every part, then offers only those FeeType entries from
                                // EditorParameters that none of the looked-up nodes already has as
                                // its fee_type; if any step throws, the catch fills the list
                                // unfiltered through GetComboItems.
                                IList<Node> nodes = (from node in (from row in this.Grid.Rows.Cast<DataGridViewRow>()
                                                                   select row.Cells["ccID"].Value.ToString().Split(new char[]
                                                                   {
                                                                       '.'
                                                                   })).SelectMany((string[] ccid) => from id in ccid
                                                                                                     select id)
                                                     select DE.getInstance.ceconn.QuerySingleNodeModel(node)).ToList<Node>();
                                ((DataGridViewTextComboBox)dataGridViewColumn).Items.AddRange((from node in from b in xmlNode.Attributes["EditorParameters"].Value.Split(new char[]
                                                                                                   {
                                                                                                       ';'
                                                                                               })
                                                                                               where !string.IsNullOrEmpty(b)
                                                                                               select (int)Enum.Parse(typeof(FeeType), b)
                                                                               where !nodes.Any((Node n) => n.fee_type == (FeeType)node)
                                                                               select ((FeeType)node).ToString()).ToArray<string>());
                            }
                            catch
                            {
                                ((DataGridViewTextComboBox)dataGridViewColumn).Items.AddRange(TransFormateHelper.GetComboItems(xmlNode.Attributes["EditorParameters"].Value).ToArray<string>());
                            }
                        }
                        else
                        {
                            ((DataGridViewTextComboBox)dataGridViewColumn).Items.AddRange(TransFormateHelper.GetComboItems(xmlNode.Attributes["EditorParameters"].Value).ToArray<string>());
                        }
                    }
                    // When CheckedItemCount is above 1 the combo uses the DropDown style; with one
                    // or none it uses DropDownList.
                    if (dataGridViewColumn is DataGridViewTextComboBox)
                    {
                        ((DataGridViewTextComboBox)dataGridViewColumn).DropDownStyle = ((DataGridViewTextComboBox)dataGridViewColumn).CheckedItemCount > 1 ? DataGridViewTextComboBox.DropDownStyles.DropDown : DataGridViewTextComboBox.DropDownStyles.DropDownList;
                    }
                    dataGridViewColumn.Name = xmlNode.Attributes["FieldName"].Value;
                    dataGridViewColumn.HeaderText = xmlNode.Attributes["FieldCaption"].Value;
                    // Visible and ReadOnly become true only when the attribute reads "true" in any
                    // letter case; any other text gives false.
                    dataGridViewColumn.Visible = xmlNode.Attributes["Visible"].Value.ToLower().Equals("true");
                    dataGridViewColumn.ReadOnly = xmlNode.Attributes["ReadOnly"].Value.ToLower().Equals("true");
                    dataGridViewColumn.Width = Utils.ToInt(xmlNode.Attributes["Width"].Value);
                    // The checkbox holds display index 0, so the first XML column gets 1, the
                    // second 2.
                    dataGridViewColumn.DisplayIndex = num;
                    this.Grid.Columns.Add(dataGridViewColumn);
                    num++;
                }
            }
            // Every column is unfrozen first so that freezing is set only by the count read below.
            for (int j = 0; j < this.Grid.Columns.Count; j++)
            {
                this.Grid.Columns[j].Frozen = false;
            }
            // The FieldName attribute of the Frozen node is read as a count of leading columns,
            // not as a column name, and the checkbox column is the first of them.
            int num2 = Utils.ToInt(this.LayoutConfig.SelectSingleNode("//Layout/Frozen/Column").Attributes["FieldName"].Value);
            // Example: a count of 2 freezes index 0, the checkbox, and index 1, the first XML
            // column; a count larger than the number of columns stops at the last one.
            for (int k = 0; k < num2 && k < this.Grid.Columns.Count; k++)
            {
                this.Grid.Columns[k].Frozen = true;
            }
            return true;
        }
        /// <summary>
        /// 配置辅助类
        /// </summary>
        private class TransFormateHelper
        {
            /// <summary>
            /// Example: "0:正常;1:安装;" splits on ';' into "0:正常", "1:安装" and a trailing empty piece,
            /// which is dropped; each kept piece yields its second ':'-separated part, giving 正常
            /// and 安装.
            /// </summary>
            public static IList<string> GetComboItems(string editorParameters)
            {
                return (from b in editorParameters.Split(new char[]
                          {
                              ';'
                          })
                    where !string.IsNullOrEmpty(b)
                    select b.Split(new char[]
                    {
                        ':'
                    })[1]).ToList<string>();
            }
        }
    }
}
