using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QdViewShare.问题分析.Actions
{
    /// <summary>
    /// What a ration conversion takes: the unit project it goes into (ChapterInfo) and the rations it brings.
    /// </summary>
    public class ConvertData
    {
        public Dwgc ChapterInfo { get; set; }

        public bool UpdateSampleAfterConvert { get; set; }

        public RationData RationData { get; set; }
    }
}
