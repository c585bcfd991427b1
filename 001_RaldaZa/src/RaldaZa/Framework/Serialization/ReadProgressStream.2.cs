/*
 * ContainerStream subclass that holds an integer progress value and exposes a ProgressChanged
 * event.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Security;
namespace RaldaZa.Framework.Serialization
{
	public class ReadProgressStream : ContainerStream
	{
		private int progress;

		public event ProgressChangedEventHandler ProgressChanged;
	}
}
