/*
 * Task dialog options, results and shown/closed handlers are static fields, so every dialog in the
 * process shares one copy of them rather than holding its own.
 */
using System;
using System.Security.Permissions;
using System.Windows.Forms;

namespace RaldaZa.Framework.Controls
{
	public abstract class cTaskDialog
	{
		public static bool VerificationChecked;

		public static int RadioButtonResult;

		public static int CommandButtonResult;

		public static int EmulatedFormWidth;

		public static bool ForceEmulationMode;

		public static bool UseToolWindowOnXP;

		public static bool PlaySystemSounds;

		public static EventHandler OnTaskDialogShown;

		public static EventHandler OnTaskDialogClosed;
	}
}
