/*
 * Delegates for element change notices. One carries a single element, its change kind, a time and
 * a flag. Another carries a batch with an end-of-list flag, and a third carries only the element
 * and kind.
 */
using System;
using System.Collections.Generic;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QDBusiness.Notify
{
    public delegate void ElementNotifyHandler(Element element, ElementNotifyType notifyType, DateTime dt, bool addIntoRyjxx);

    /// <summary>
    /// Add is 0, so an unset notify type reads as Add.
    /// </summary>
    public enum ElementNotifyType
    {
        Add,
        Modify,
        Delete,
    }

    public delegate void ElementsNotifyHandler(IEnumerable<Element> element, ElementNotifyType notifyType, DateTime dt, bool isEndList);

    public delegate void SuperListingNotifyHandler(Element element, ElementNotifyType notifyType);
}
