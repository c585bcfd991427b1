/*
 * Serializable log entry extending BaseDeHsLog with two string fields that start empty, plus a
 * private static instance.
 */
using System;

namespace RaldaZa.QD2013.Model
{
    [Serializable]
    public class DePubHsLog : BaseDeHsLog
    {
        private string _BZZKXX = "";
        private string _UndeDesc = "";
        private static DePubHsLog _DePubHsGcLog = new DePubHsLog();
    }
}
