using System.Windows.Forms;

namespace RaldaZa.Framework.Controls
{
	/// <summary>
	/// The small box a <see cref="CollapsibleGroupBox"/> shows to collapse or expand it.
	/// </summary>
	public class CollapseBox : PictureBox
	{
	}

	/// <summary>
	/// A button drawn as an image, such as the group box's trash can.
	/// </summary>
	public class ImageButton : PictureBox
	{
	}
}
