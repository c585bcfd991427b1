/*
 * A List of HlHsExp that adds no members of its own.
 */
using System.Collections.Generic;

namespace RaldaZa.QD2013.Model
{
    public class HlHsExpList : List<HlHsExp>
    {
    }
}
