/*
 * Serializable list of DalrenorGsFyItem elements, with one internal static Current instance
 * created at type load.
 */
using System;
using RaldaZa.QD2013.QDCommon;

namespace RaldaZa.QD2013.Model
{
    [Serializable]
    public class DalrenorGsFyList : ElementList<DalrenorGsFyItem>
    {
        static internal DalrenorGsFyList Current = new DalrenorGsFyList();
    }
}
