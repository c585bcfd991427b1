/*
 * Download helper class holding only a private static instance of itself.
 */
using System.ServiceModel;

namespace RaldaZa.QD2013.QDCommon.Utils
{
    public class XxjDownLoadHelper
    {
        private static XxjDownLoadHelper _instance;
    }
}
