/*
 * Holds static lists of classify names and classify codes, with a loaded flag and an instance.
 */
using System.Collections.Generic;

namespace RaldaZa.QD2013.QDCommon
{
    public abstract class QdClassifyHelper
    {
        private static bool loaded;
        private static List<string> classifyNames;
        private static List<string> classifyCodes;
        private static QdClassifyHelper instance;
    }
}
