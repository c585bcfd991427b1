using System.Collections.Generic;

namespace RaldaZa.QD2013.工程量.Forms
{
    /// <summary>
    /// The checked tags of a tag drop-down (its edit value), each with its value.
    /// </summary>
    public class ComboBoxCheckedTags : List<ComboBoxCheckedTag>
    {
    }

    /// <summary>
    /// One checked tag.
    /// </summary>
    public class ComboBoxCheckedTag
    {
        public string Value { get; set; }
    }
}
