/*
 * Extension methods on DataGridView: one opens the layout designer as a modal dialog, one loads a
 * layout XML file with external resolution turned off, and one switches double buffering on or
 * off.
 */
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

namespace RaldaZa.UIControl
{
    public static class DataGridViewUtils
    {
        public static void RunLayoutDesigner(this DataGridView Dgv, string defaultLayoutFileName = "")
        {
            DataGridViewLayoutDesigner dataGridViewLayoutDesigner = new DataGridViewLayoutDesigner(Dgv, defaultLayoutFileName);
            dataGridViewLayoutDesigner.ShowDialog();
        }
        /// <summary>
        /// 保存列表布局
        /// </summary>
        public static void SaveLayout(this DataGridView dgv, string layout, string Path)
        {
            new XmlDocument { XmlResolver = null }.Load(layout);
        }

        public static void DoubleBuffered(this DataGridView dgv, bool setting)
        {
            // DoubleBuffered is a protected property, so it is set through reflection with
            // NonPublic binding.
            typeof(DataGridView).InvokeMember("DoubleBuffered", BindingFlags.SetProperty | BindingFlags.Instance | BindingFlags.NonPublic, null, dgv, new object[]
			{
				setting
			});
        }
    }
}
