using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// One price-library (习题集/信息价) file the program knows: its index, template id, name and
    /// whether it is an attached (附注) file.
    /// </summary>
    public class XxjModelEntity
    {
        public long Sy { get; set; }
        public string Mbid { get; set; }
        public string XxjName { get; set; }
        public bool IsFz { get; set; }
    }

    /// <summary>
    /// The price-library files the program knows (GcCatalog.IsFuZhuoXXJ, ReversalXxjMc); empty
    /// until they are registered.
    /// </summary>
    public static class XxjListExtension
    {
        public static List<XxjModelEntity> XxjFileList { get; } = new List<XxjModelEntity>();

        /// <summary>
        /// The known price-library file of the given index; null when there is none.
        /// </summary>
        public static T NumIns<T>(this long sy) where T : XxjModelEntity
        {
            return XxjFileList.OfType<T>().FirstOrDefault(p => p.Sy == sy);
        }

        /// <summary>
        /// The value itself when it passes the test, else the default given.
        /// </summary>
        public static long GetItem(this long value, System.Func<long, bool> test, long defaultValue)
        {
            return test(value) ? value : defaultValue;
        }

        /// <summary>
        /// A fee name as fee items are looked up by (their BH): the name without surrounding blanks.
        /// </summary>
        public static string ToFyPropNameString(this string name)
        {
            return name.Trim();
        }
    }

    /// <summary>
    /// Names the running program knows: the building-drawing (建筑图) types by id
    /// (GcCatalog.ReversalJxtbMc); empty until they are registered.
    /// </summary>
    public static class XmRunning
    {
        public static Dictionary<string, string> jzTypes { get; } = new Dictionary<string, string>();
    }

    /// <summary>
    /// Patterns of the element members read by name.
    /// </summary>
    public static class ElementMenberNodes
    {
        /// <summary>
        /// A dynamic fee property, Mode[Value] (e.g. "FY[人工费]"): GcCatalog.GetExtPropValue looks
        /// the fee named by Value up, GetExtPropYlValue the one named by Mode.
        /// </summary>
        public static readonly Regex DynamPropPatern = new Regex(@"^(?<Mode>[^\[\]]+)\[(?<Value>[^\[\]]+)\]$");
    }
}
