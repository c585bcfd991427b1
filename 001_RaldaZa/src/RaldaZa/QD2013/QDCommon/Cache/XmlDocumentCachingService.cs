/*
 * Subclasses CachingService with a public static Instance field that stays null until some code
 * assigns it.
 */
using System.Runtime.Caching;

namespace RaldaZa.QD2013.QDCommon.Cache
{
	public class XmlDocumentCachingService : CachingService
	{
		public static XmlDocumentCachingService Instance = null;
	}
}
