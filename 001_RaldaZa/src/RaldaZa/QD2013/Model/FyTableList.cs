/*
 * A serializable ElementList of FyTable that adds no members of its own.
 */
using System;

namespace RaldaZa.QD2013.Model
{
    [Serializable]
    public class FyTableList : ElementList<FyTable>
    {
    }
}
