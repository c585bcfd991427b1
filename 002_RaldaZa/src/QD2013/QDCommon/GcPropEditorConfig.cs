/*
 * Two internal dictionaries keyed by string, one of SelectItem entries and one of EditorCfgItem
 * entries.
 */
using System.Collections.Generic;

namespace RaldaZa.QD2013.QDCommon
{
    public class GcPropEditorConfig
    {
        internal Dictionary<string, SelectItem> selectItems;

        internal Dictionary<string, EditorCfgItem> editorItems;
        internal static GcPropEditorConfig instance;
    }
}
