/*
 * Forwards element change notifications from a shared static instance to a single subscriber.
 * Adding a handler replaces the current one, and removing any handler clears it.
 */
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QDBusiness.Notify
{
    public class SuperListingNotify
    {
        public static SuperListingNotify Instance = new SuperListingNotify();
        SuperListingNotifyHandler handler;
        public event SuperListingNotifyHandler UpdateQdtzHandler
        {
            add
            {
                handler = value;
            }
            remove
            {
                handler = null;
            }
        }

        public virtual void OnHandler(Element element, ElementNotifyType notifytype)
        {
            if (handler != null)
                handler(element, notifytype);
        }
    }
}
