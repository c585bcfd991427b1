using System.IO;
using QB.Model;

namespace QB.Core.Services
{
	public interface IParseService
	{
		/// <summary>
		/// Omitting IsZBOperation passes true, so pass false explicitly when that is not wanted.
		/// </summary>
		Document Parse(string path, string xsd = null, bool IsZBOperation = true, bool reportController = false);

		Document Parse(Stream stream, string xmlpath, string xsd = null, bool IsZBOperation = true, bool reportController = false);
		/// <summary>
		/// The SQL that makes the template tables the parsed documents are generated into.
		/// </summary>
		string GenerateTemplateSql();
	}
}
