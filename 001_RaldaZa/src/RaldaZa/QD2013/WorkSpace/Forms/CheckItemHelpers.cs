using Newtonsoft.Json;
using System.Threading;

namespace Raldaza.Profession.Common.Helpers
{
    /// <summary>
    /// Copies of the audit check items.
    /// </summary>
    public static class Helper
    {
        /// <summary>
        /// A deep copy made through JSON: the public properties written and read back; a property
        /// that refers back up the tree (a parent) is left out.
        /// </summary>
        public static T JsonCopy<T>(T source)
        {
            var settings = new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore };
            return JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(source, settings));
        }
    }

    /// <summary>
    /// Makes the idents of new check items.
    /// </summary>
    public static class Ident_Helper
    {
        private static long _last;

        /// <summary>
        /// A new ident, unique in the run: the clock's ticks, or one more than the last ident made.
        /// </summary>
        public static long 创建ident()
        {
            long now = System.DateTime.Now.Ticks;
            long last;
            long next;
            do
            {
                last = Interlocked.Read(ref _last);
                next = now > last ? now : last + 1;
            }
            while (Interlocked.CompareExchange(ref _last, next, last) != last);
            return next;
        }
    }
}
