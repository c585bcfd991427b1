/*
 * Inherits all RationContent behaviour and declares no members of its own.
 */
using RaldaZa.QD2013.Data.Common.Utils;
using RaldaZa.QD2013.Data.Core.Standard.Model;

namespace RaldaZa.QD2013.Data.Core.Standard
{
    public class CustomRationContent : RationContent
    {
    }
}
