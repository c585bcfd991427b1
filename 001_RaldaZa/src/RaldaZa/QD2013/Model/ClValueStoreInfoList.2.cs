/*
 * Serializable list of ClValueStore elements, with one private static instance created when the
 * type loads.
 */
using RaldaZa.QD2013.QDCommon;
using System;

namespace RaldaZa.QD2013.Model
{
    [Serializable]
    public class ClValueStoreInfoList : ElementList<ClValueStore>
    {
        static private ClValueStoreInfoList _ClValueStoreList = new ClValueStoreInfoList();
    }
}
