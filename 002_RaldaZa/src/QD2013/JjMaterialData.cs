/*
 * Subclass of MaterialData that adds no members of its own.
 */
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013
{
    public class JjMaterialData : MaterialData
    {
    }
}
