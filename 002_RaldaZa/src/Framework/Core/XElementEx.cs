/*
 * Abstract class whose only member is a private static instance field.
 */
using System.Runtime.Serialization.Json;

namespace RaldaZa.Framework.Core
{
	public abstract class XElementEx
	{
		private static XElementEx instance;
	}
}
