/*
 * A custom control whose protected state field records whether it is idle or tracking a press
 * inside or outside its bounds.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace RaldaZa.Framework.Controls
{
	public class OwnerDrawButton : Control
	{
		public enum ButtonState
		{
			Normal,

			TrackingInside,

			TrackingOutside
		}

		private System.ComponentModel.Container components;

		protected ButtonState m_ButtonState;
	}
}
