/*
 * Serializable element with one public double field, Dj.
 */
using RaldaZa.QD2013.Utils;
using System;

namespace RaldaZa.QD2013.Model
{
    [Serializable]
    public class ClJgItem : Element
    {
        public double Dj;
    }
}
