/*
 * Describes a record made of string, double and int properties, a specialty name, a catalog id and
 * a Materials list of IMaterialData. Materials has only a getter, so callers can change the list's
 * contents but cannot replace the list.
 */
using System.Collections.Generic;

namespace RaldaZa.QD2013.QDCommon.Interface
{
	public interface IRationData
	{
		string ID { get; set; }
		string BH { get; set; }
		string MC { get; set; }
		string DW { get; set; }
		double DJ { get; set; }
		string LB { get; set; }
		string GZNR { get; set; }
		int DWXS { get; set; }
		string SpecialtyName { get; set; }
		int CatalogId { get; set; }        
		List<IMaterialData> Materials { get; }
	}
}
