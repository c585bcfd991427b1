/*
 * A static helper class with no members of its own.
 */
using RaldaZa.Framework.Core;
using Microsoft.Win32;
using App.NativeBridge;
using App.Registry;

namespace EnvironmentHelpers
{
	internal static class EnvironmentHelper
	{ 
	}
}
