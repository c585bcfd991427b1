/*
 * Holds two string-keyed dictionaries, one of SelectItem and one of EditorCfgItem.
 */
using RaldaZa.QD2013.Model;
using System.Collections.Generic;
using System.Windows.Forms;
using RaldaZa.QD2013.QDCommon.Utils;


namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 工程属性编辑器配置类
    /// </summary>
    public class GcPropEditorConfig
    {
        /// <summary>
        /// internal, so code in the same assembly can read and replace them directly.
        /// </summary>
        internal Dictionary<string, SelectItem> SelectItems;
        internal Dictionary<string, EditorCfgItem> EditorItems;
    }
}
