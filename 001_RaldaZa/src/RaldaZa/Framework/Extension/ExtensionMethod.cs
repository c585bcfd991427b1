/*
 * Declares a static class with no members.
 */
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Xml.Serialization;
namespace RaldaZa.Framework.Extension
{
	public static class ExtensionMethod
	{
	}
}
