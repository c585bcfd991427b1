/*
 * Turns short text codes into the model's enums. ParseString maps a numeric code string to an
 * AnalzeElementType, and XmListTypeParseString maps a letter code to an XmListType. Input that is
 * not recognised gives Invalid or NotXmList instead of throwing, so callers must check for those
 * values.
 */
using System;

namespace RaldaZa.QD2013.Model
{
    public static class AnalzeElementUitls
    {

        /// <summary>
        /// Matches exactly and is case-sensitive: only "2", "3" and "4" are recognised, so null,
        /// "02" or " 2" all give Invalid.
        /// </summary>
        public static AnalzeElementType ParseString(string str)
        {
            switch (str)
            {
                case "2":
                    return AnalzeElementType.Pf;
                case "3":
                    return AnalzeElementType.Fx;
                case "4":
                    return AnalzeElementType.Yg;
                default:
                     return AnalzeElementType.Invalid;
            }

        }

        public static XmListType XmListTypeParseString(string str)
        {
            // Appending "" turns null into an empty string before ToUpper, so null gives NotXmList
            // instead of throwing. Lower-case input such as "rgjj" matches RgJj, and both "ZC" and
            // "FD" give Fd.
            str = (str + "").ToUpper();
            switch (str)
            {
                case "DB":
                   return XmListType.De;
                case "ZC":
                    return XmListType.Fd;
                case "XM":
                    return XmListType.Zb;
                case "XF":
                    return XmListType.Xfz;
                case "TZ":
                    return XmListType.Tz;
                case "FD":
                    return XmListType.Fd;
                case "RGJJ":
                    return XmListType.RgJj;
                case "JXJJ":
                    return XmListType.JxJj;
                case "SBJJ":
                    return XmListType.SbJj;
                case "CLJJ":
                    return XmListType.ClJj;
                case "ZLJJ":
                    return XmListType.ZlJj;
                case "QTRG":
                    return XmListType.QtRg;
                case "QTJX":
                    return XmListType.QtJx;
                case "QTCL":
                    return XmListType.QtCl;
                default:
                    return XmListType.NotXmList;
            }
        }
    }
}
