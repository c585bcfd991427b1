/*
 * Keeps two process-wide report configuration helpers in static fields, one for the budget item
 * page and one for the main material page. Both start null and hold whatever a caller last
 * assigned.
 */
using System;
using QB.Core.Base;
using QB.Model;
namespace QB.Core.Business
{
    [Serializable]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class ZYSettingExcel
    {
        private static IZYSettingExcelHelper _xmSettingExcel;
        private static IZYSettingExcelHelper _clSettingExcel;
        /// <summary>
        /// 概预算项目分部分项页面报表配置
        /// </summary>
        public static IZYSettingExcelHelper XmSettingExcel
        {
            get { return _xmSettingExcel; }
            set { _xmSettingExcel = value; }
        }
        /// <summary>
        /// 项目主材页面报表配置
        /// </summary>
        public static IZYSettingExcelHelper ClSettingExcel
        {
            get { return _clSettingExcel; }
            set { _clSettingExcel = value; }
        }
    }
}
