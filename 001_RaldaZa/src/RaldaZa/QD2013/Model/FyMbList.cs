/*
 * A serializable ElementList of FyMbItem that adds no members of its own.
 */
using System;

namespace RaldaZa.QD2013.Model
{
    [Serializable]
    public class FyMbList : ElementList<FyMbItem>
    {
    }
}
