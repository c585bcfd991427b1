/*
 * Word processor for plant-type names that builds two lookup tables in its constructor. Process
 * returns its input as given and replaces no text.
 */
using System.Collections.Generic;

namespace RaldaZa.QdParametric.WordProcessors
{
    /// <summary>
    /// 植物种类名词替换
    /// </summary>
    class PlantTypeProcessor : WordProcessor
    {
        private Dictionary<string, string> plantTypes;
        private Dictionary<string, string> synonyms;

        public PlantTypeProcessor()
        {
            synonyms = new Dictionary<string, string>
            {
                {"苗木","广东省城市园林绿化养护管理指引(试行)"}
             
            };

            // Keys use regular-expression syntax, where [.] is a literal dot, so "1[.]2" matches
            // only "1.2". Each key maps to the value naming the same height.
            plantTypes = new Dictionary<string, string>
            {
                {"地被.*1[.]2米.*", "苗高1.2米" },
                {"地被.*1[.]3米.*", "苗高1.3米" },
                {"地被.*1[.]5米.*", "苗高1.5米" },
                {"地被.*1[.]8米.*", "苗高1.8米" },
                {"地被.*2[.]0米.*", "苗高2.0米" },
                {"地被.*2[.]5米.*", "苗高2.5米" },
            };


        }


        /// <summary>
        /// 匹配处理
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public override string Process(string input)
        {
            return input;
        }

    }
}
