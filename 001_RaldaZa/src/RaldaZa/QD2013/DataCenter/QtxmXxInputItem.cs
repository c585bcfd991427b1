/*
 * Describes one input entry of a detail pricing scheme and lazily loads the scheme's column names
 * from a template file. QtxmXxInputItem is a settable property bag with display defaults.
 * QtxmXxMbHelper reads the template the first time QtxmXxMb is read, keeps the result in a static
 * field, and rereads it through UpdateQtxmXxMb.
 */
namespace RaldaZa.QD2013.DataCenter
{
    using System;
    using System.Collections.Generic;

    public class QtxmXxInputItem
    {
        // 方案里的属性

        private string mc;
        private string bl;
        private string currentValue;
        private string valueOfJyjs;

        /// <summary>
        /// 明细项名称
        /// </summary>
        public string Mc
        {
            get { return this.mc; }
            set { this.mc = value; }
        }

        /// <summary>
        /// 费率
        /// <para>值为百分号前的数字，如果基数比例为5%，则Bl属性应为5</para>
        /// </summary>
        public string Bl
        {
            get { return this.bl; }
            set { this.bl = value; }
        }

        /// <summary>
        /// 当前明细项的值
        /// <para>此属性主要用于有选择列表的输入项</para>
        /// </summary>
        public string Value
        {
            get { return this.currentValue; }
            set { this.currentValue = value; }
        }

        public string ValueOfJyjs
        {
            get { return this.valueOfJyjs; }
            set { this.valueOfJyjs = value; }
        }

        /// <summary>
        /// 疏浚费项计算当前值费率
        /// </summary>
        public double ValueAsFloat
        {
            // Stored as a number independently of Value; setting one does not update the other.
            get;set;
        }

        /// <summary>
        /// 疏浚费项二级列表当前值费率
        /// </summary>
        public double Value2AsFloat
        {
            get;set;
        }

        /// <summary>
        /// 疏浚费项计算当前值
        /// </summary>
        public string ValueAsJss
        {
            // A get-only auto-property with no initializer and no constructor setting it, so it is
            // always null; the same holds for Value2AsJss.
            get;
        }

        /// <summary>
        /// 疏浚费项费项二级列表当前值
        /// </summary>
        public string Value2AsJss
        {
            get;
        }

        private string _Items;

        /// <summary>
        /// 明细项的选项 如果有多个选项应以半角逗号分隔
        /// </summary>
        public string Items
        {
            get { return this._Items; }
            set { this._Items = value; }
        }

        private List<KeyValuePair<string, string>> itemsPlus;
        /// <summary>
        /// Key and value pairs for a select list; null until assigned.
        /// </summary>
        public List<KeyValuePair<string, string>> ItemsPlus
        {
            get { return this.itemsPlus; }
            set { this.itemsPlus = value; }
        }

        // 常规属性

        /// <summary>
        /// 标签宽度
        /// </summary>
        private int labelWidth = 60;
        /// <summary>
        /// 编辑控件宽度
        /// </summary>
        private int editorWidth = 22;

        /// <summary>
        /// 标签宽度
        /// </summary>
        public int LabelWidth
        {
            get { return this.labelWidth; }
            set { this.labelWidth = value; }
        }

        /// <summary>
        /// 编辑控件宽度
        /// </summary>
        public int EditorWidth
        {
            get { return this.editorWidth; }
            set { this.editorWidth = value; }
        }

        /// <summary>
        /// 是否可见
        /// </summary>
        public bool Visible
        {
            get { return this.visible; }
            set { this.visible = value; }
        }

        /// <summary>
        /// 类型
        /// 值 ： "textbox"或"selectbox"
        /// </summary>
        public string Type
        {
            get { return this.type; }
            set { this.type = value; }
        }

        /// <summary>
        /// Entries start hidden, and Type starts null rather than "textbox".
        /// </summary>
        private bool visible = false;
        private string type;
    }

    public static class QtxmXxMbHelper
    {
        // QtxmXxMb cache

        private static bool load = false;

        private static QtxmXxMb _qtxmXxMb;
        public static QtxmXxMb QtxmXxMb
        {
            get
            {
                // The flag is set only after the first read, so a value assigned through the
                // setter before that read is overwritten by the file. After loading, the setter
                // replaces the template without rereading the file.
                if (!load)
                {
                    // The path is LcqdXmlPath plus a fixed relative file name joined with
                    // backslash separators.
                    QtxmXxMb = LoadFromFile(ClientManager.LcqdXmlPath + "\\模版\\清提项目详细计价模板.rcj2");
                    load = true;
                }
                return _qtxmXxMb;
            }
            set
            {
                _qtxmXxMb = value;
            }
        }

        private static QtxmXxMb LoadFromFile(string filename)
        {
            var result = new QtxmXxMb();
            var doc = DocumentProvider.LoadFromFile(filename);
            var root = doc.DocumentElement;

            // Selects the qtxm table of the qtxm group anywhere in the document. Every head child
            // read below must exist, or SelectSingleNode returns null and reading Value throws.
            var tableNode = root.SelectSingleNode("//group[@name='qtxm']/table[@name='qtxm']");

            var headNode = tableNode.SelectSingleNode("./head");
            result.SfName = headNode.SelectSingleNode("./tfbl/@name").Value;
            result.BhName = headNode.SelectSingleNode("./bh/@name").Value;
            result.ZB3Name = headNode.SelectSingleNode("./zb3/@name").Value;
            result.ZB4Name = headNode.SelectSingleNode("./zb4/@name").Value;
            result.DlName = headNode.SelectSingleNode("./dl/@name").Value;
            result.XmmcName = headNode.SelectSingleNode("./xmmc/@name").Value;
            result.YsmcName = headNode.SelectSingleNode("./ysmc/@name").Value;

            // Empty names become null so that a missing column has a single representation; for
            // example, <bh name=""/> leaves BhName null.
            if (result.SfName == string.Empty) result.SfName = null;
            if (result.BhName == string.Empty) result.BhName = null;
            if (result.ZB3Name == string.Empty) result.ZB3Name = null;
            if (result.ZB4Name == string.Empty) result.ZB4Name = null;
            if (result.DlName == string.Empty) result.DlName = null;
            if (result.XmmcName == string.Empty) result.XmmcName = null;
            if (result.YsmcName == string.Empty) result.YsmcName = null;

            return result;
        }

        /// <summary>
        /// 定价工具是用户修改碰到相关的章节时调用这个方法。
        /// </summary>
        /// <param name="delete">如果影响到了现有数据则为删除，否则未新增</param>
        /// <param name="bls">由清提项目的编号组成的数组</param>
        public static void UpdateQtxmXxMb(bool delete, List<string> bls)
        {
            // Only a deletion rereads the template from the same file; when delete is false the
            // cached template stays.
            if (delete)
            {
                QtxmXxMbHelper.QtxmXxMb = LoadFromFile(ClientManager.LcqdXmlPath + "\\模版\\清提项目详细计价模板.rcj2");
            }
        }


    }
}
