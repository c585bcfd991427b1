namespace RaldaZa.QD2013.WorkSpace.Forms.材料指引
{
    /// <summary>
    /// 材料指引窗口's user settings, kept for the session.
    /// </summary>
    public class YhBzSz
    {
        private static readonly YhBzSz _instance = new YhBzSz();

        public static YhBzSz Instance
        {
            get { return _instance; }
        }

        /// <summary>关键词自动按清单生成（窗口的“自动关键词”）。</summary>
        public bool GuideAutoKeyword { get; set; }

        /// <summary>增加清单后光标移到下一条。</summary>
        public bool DwGCJgZycl增加后光标自动下移 { get; set; }
    }
}
