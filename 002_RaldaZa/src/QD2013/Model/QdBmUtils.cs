/*
 * Abstract QdBmUtils holds a static QdBhMatchHelper and an internal static instance.
 */
using RaldaZa.QD2013.QDCommon;

namespace RaldaZa.QD2013.Model
{
    public abstract class QdBmUtils
    {
        private static QdBhMatchHelper qdBhMatchHelper;

        internal static QdBmUtils instance;
    }
}
