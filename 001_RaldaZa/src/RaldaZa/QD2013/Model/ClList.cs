/*
 * Serializable list of ClItem elements, with one internal static Empty instance created at type
 * load.
 */
using System;
namespace RaldaZa.QD2013.Model
{
    [Serializable]
    public class ClList : ElementList<ClItem>
    {
        static internal ClList Empty = new ClList();
    }
}
