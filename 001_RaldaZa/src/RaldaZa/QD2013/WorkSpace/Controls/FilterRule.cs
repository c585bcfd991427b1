using System.Linq;

namespace RaldaZa.QD2013.Plugins.DataLayer
{
    /// <summary>
    /// A thing a template filter reads: a name and its value.
    /// </summary>
    public interface IFilter
    {
        string Name { get; }
        string Value { get; }
    }

    /// <summary>
    /// A filter rule of the template choice: its name, caption (Alias), caption kind (AliasFlag: "srl" 子目类别,
    /// else 模板类别), whether one or several may be chosen (RetModeFlag "single") and the value it selects.
    /// </summary>
    public class FilterRule : IFilter
    {
        public string Name { get; set; }
        public string Alias { get; set; }
        public string AliasFlag { get; set; }
        public string RetModeFlag { get; set; }
        public string Value { get; set; }
        public string Expression { get; set; }

        /// <summary>A rule of the name whose value is given by the expression.</summary>
        public static FilterRule CreateFilter(string name, string expression)
        {
            return new FilterRule { Name = name, Alias = name, Expression = expression };
        }
    }
}
