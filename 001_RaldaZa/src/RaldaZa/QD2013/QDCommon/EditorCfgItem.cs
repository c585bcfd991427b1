/*
 * Serializable bag of string settings for one editor, covering its caption, type, items, default,
 * input mask, format and limits.
 */
using RaldaZa.QD2013.Model;
using System;
using RaldaZa.QD2013.QDCommon.Utils;


namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 单行编辑器配置项
    /// </summary>
    [Serializable]
    public class EditorCfgItem
    {
        private string _name;
        private string _caption;
        private string _editorType;
        private string _items;
        private string _defaultValue;
        private string _mask;
        private string _format;
        /// <summary>
        /// Limits are stored as strings, not numbers, so they carry no numeric type here.
        /// </summary>
        private string _minValue;
        private string _maxValue;
        private string _memo;
    }
}
