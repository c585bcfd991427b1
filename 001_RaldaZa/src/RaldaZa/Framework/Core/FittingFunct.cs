/*
 * Declares a class with no members.
 */
using System.Security.Cryptography;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using RaldaZa.Framework.Core.Reflection;

namespace RaldaZa.Framework.Core
{
	public class FittingFunct
	{
	}
}
