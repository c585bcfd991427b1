/*
 * Declares PropertyTableBll in the template namespace as a class with no members.
 */
using RaldaZa.QD2013.Data.Core.Template.Model;

namespace RaldaZa.QD2013.Data.Core.Template
{
    public class PropertyTableBll
    {
    }
}
