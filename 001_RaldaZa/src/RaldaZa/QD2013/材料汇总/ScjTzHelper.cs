using RaldaZa.QD2013.Model.工具类.ClHz;

namespace RaldaZa.QD2013.材料汇总
{
    /// <summary>
    /// The market price adjustment window's row helpers.
    /// </summary>
    public static class ScjTzHelper
    {
        /// <summary>
        /// Takes a row replaced by another material out of the window's list (it is no longer shown or
        /// chosen).
        /// </summary>
        public static void Delete(ClHzItem item)
        {
            item.Visible = false;
            item.选中 = false;
        }
    }
}
