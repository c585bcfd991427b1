/*
 * A ValueSerializer for bool that adds nothing of its own.
 */
using App.Serializers;

namespace App.BoolStore
{
	internal class BoolSerializer : ValueSerializer<bool>
	{ 
	}
}
