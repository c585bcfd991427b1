using ProtoBuf;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// One row of the project's indicator templates (Document.ZbTemplatesForIgnoreAndRecv), read
    /// from Protocol Buffers data.
    /// </summary>
    [ProtoContract]
    public class ZbTemplateRow
    {
        /// <summary>The kind of the row; rows of kind 0 are dropped when they are read.</summary>
        [ProtoMember(1)]
        public int Type { get; set; }
    }
}
