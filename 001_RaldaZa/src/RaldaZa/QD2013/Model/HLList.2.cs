/*
 * A serializable ElementList of HLItem that adds no members in this part.
 */
using System;

namespace RaldaZa.QD2013.Model
{
    [Serializable]
    public class HLList : ElementList<HLItem>
    {
    }
}
