/*
 * A List of HsOpr that adds no members of its own.
 */
using System.Collections.Generic;

namespace RaldaZa.QD2013.Model
{
    public class HsOprList : List<HsOpr>
    {
    }
}
