/*
 * A serializable ElementList of FyDeFyItem that adds no members of its own.
 */
using System;

namespace RaldaZa.QD2013.Model
{
    [Serializable]
    public class FyDeFyList : ElementList<FyDeFyItem>
    {
    }
}
