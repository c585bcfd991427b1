/*
 * A QtfItem subclass that adds no members of its own.
 */
using System;

namespace QB.Model
{
    [Serializable]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class Zcbfzc : QtfItem
    {
    }
}
