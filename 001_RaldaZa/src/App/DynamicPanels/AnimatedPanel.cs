/*
 * A BaseDynamicPanel holding a timer, a frame index, an image, a label, a message, an owner, a
 * font and a brush.
 */
using System.Windows.Forms;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;

namespace App.DynamicPanels
{
	internal class AnimatedPanel : BaseDynamicPanel
	{ 
		private object timer;
		private int frameIndex;
		private object image;
		private object label;
		private object message;
		private object owner;
		private object font;
		private object brush;
	}
}
