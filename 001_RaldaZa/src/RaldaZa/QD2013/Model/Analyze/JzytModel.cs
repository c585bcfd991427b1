using System.Collections.Generic;

namespace RaldaZa.QD2013.Model.Analyze
{
    public class JzytModel
    {
        public string Caption { get; set; }
        public string Key { get; set; }
        public string ParentKey { get; set; }
        public JzytModel Parent { get; set; }
        public int level { get; set; }
        /// <summary>
        /// This is a public field, not a property, and has no initializer. It stays null until a
        /// list is assigned.
        /// </summary>
        public List<JzytModel> ChildJyzt;

        /// <summary>
        /// 建设类别: the categories under this use (each with its specialities).
        /// </summary>
        public List<JzglModel> JzglList { get; set; }
    }
}
