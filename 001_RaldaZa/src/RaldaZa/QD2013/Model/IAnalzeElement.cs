namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Extended properties are looked up by name and answered as object, or through a ref argument
    /// by the overload below.
    /// </summary>
    public interface IAnalzeElement
    {
        string DW { get; }
        bool IsCustomAnalze { get; set; }
        string ZbGs { get; set; }
        string ZbGsMc { get; set; }
        string LJSD { get; set; }
        bool Verified { get; set; }
        double TZXS { get; set; }
        string ExpTzxs { get; set; }
        double GetJe();
        double GetHjYl();
        object GetExtPropValue(string name);
        /// <summary>
        /// ref makes the caller assign value before the call, even when only the bool result is
        /// wanted.
        /// </summary>
        bool GetExtPropValue(string name, ref object value);
        AnalzeElementType GetAnalzeElementType();

        bool GetExtPropYlValue(string name, ref object ret);

        bool CanGs { get; set; }

        /// <summary>
        /// The runtime type of the element, by which filters match elements.
        /// </summary>
        System.Type ElementType { get; }

        /// <summary>指标: the element is analysed as an indicator.</summary>
        bool Iszb { get; }

        /// <summary>分部层次: the element is analysed by its divisions.</summary>
        bool Fbcc { get; }

        /// <summary>The element's rows of divisions and items (分部分项), its total row among them.</summary>
        System.Collections.Generic.List<FbfxEl> fbfxElss { get; }

        /// <summary>The element's amount and quantity as the cost summary's indicator row holds them.</summary>
        FyhzZbItem GcFyhzZbItem { get; }

        /// <summary>Amount as an indicator (指标).</summary>
        double JeForzb();

        /// <summary>Amount as a cost (造价).</summary>
        double JeForzj();

        /// <summary>Quantity as an indicator (指标).</summary>
        double SlForzb();

        /// <summary>Quantity as a cost (造价).</summary>
        double SlForzj();

        /// <summary>指标面积: the feature factor of the element as an indicator.</summary>
        double ZBMJ();

        /// <summary>The feature factor of the element as a cost.</summary>
        double ZBMJZB();

        /// <summary>The value of the name for the fee property key, from the base given.</summary>
        double GetTotalValueAsFloat(RaldaZa.QD2013.Model.Analyze.FeeProKey key, float baseValue, string name);

        /// <summary>The identity of the bill item the element stands under (the saved index templates are keyed by it).</summary>
        string ElementXmGuid { get; }

        /// <summary>The analysis group of the element (QdAnalzeOption's groups are keyed by it).</summary>
        string Group { get; }
    }
}
