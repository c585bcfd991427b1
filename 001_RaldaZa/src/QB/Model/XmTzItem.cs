/*
 * One 项目特征 entry made of a name, a value and a shown flag, which GetTzText joins into a single
 * line of text behind a ticked or empty box.
 */
using System;

namespace QB.Model
{
    /// <summary>
    /// 项目特征条目
    /// </summary>
    [Serializable]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class XmTzItem
    {
        bool shown;
        string mc;
        /// <summary>
        /// Starts empty rather than null, though Value may still be set to null later.
        /// </summary>
        string tzValue="";
        /// <summary>
        /// 是否显示
        /// </summary>
        public bool Shown
        {
            get { return shown; }
            set { shown = value; }
        }
        /// <summary>
        /// 名称
        /// </summary>
        public string MC
        {
            get { return mc; }
            set { mc = value; }
        }
        /// <summary>
        /// 值
        /// </summary>
        public string Value
        {
            get { return tzValue; }
            set { tzValue = value; }
        }

        public string GetTzText(string divChar = ":")
        {
            string yx=Shown?"☑":"□";
            // With a null or empty value only the box, name and separator are returned, so an
            // unshown item named 材质 gives "□材质:".
            if(string.IsNullOrEmpty(Value))
                return yx + MC + divChar + "";
            else
                return yx + MC + divChar + Value;
        }
    }
}
