/*
 * A serializable ElementList of FyDeTable that adds no members of its own.
 */
using System;

namespace RaldaZa.QD2013.Model
{
    [Serializable]
    public class FyDeTableList : ElementList<FyDeTable>
    {
    }
}
