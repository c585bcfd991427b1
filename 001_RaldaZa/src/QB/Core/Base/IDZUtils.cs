/*
 * Declares an internal contract that imports a path into a Bidding and loads a versioned Document.
 */
using QB.Model;

namespace QB.Core.Base
{
	interface IDZUtils
	{
		void TBImport(string path, Bidding bidding);

		Document Load(string ver, string path, bool IsZBOperation);
	}
}
