/*
 * An ExpandableObjectConverter with nothing added, so property grids can expand the object.
 */
using System.ComponentModel;

namespace App.Converters
{
	internal class PropertyConverter : ExpandableObjectConverter
	{ 
	}
}
