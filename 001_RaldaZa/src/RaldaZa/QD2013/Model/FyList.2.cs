/*
 * A serializable ElementList of FyItem that adds no members of its own.
 */
using System;

namespace RaldaZa.QD2013.Model
{
    [Serializable]
    public class FyList : ElementList<FyItem>
    {
    }
}
