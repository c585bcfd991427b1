/*
 * Progress bar states; Error takes the value 2 implicitly because it follows Normal = 1.
 */
namespace RaldaZa.Framework.Controls
{
	public enum VistaProgressBarState
	{
		Normal = 1,

		Error,

		Paused = 3
	}
}
