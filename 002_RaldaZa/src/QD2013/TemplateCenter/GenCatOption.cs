/*
 * Plain options holder for chapter generation: seven public string fields and two public long
 * index fields, XXjIdx and JxtbIdx, with no behaviour.
 */
using System.ComponentModel.Design;
using System.Drawing.Design;

namespace RaldaZa.QD2013.TemplateCenter
{
    /// <summary>
    /// 章节生成选项类
    /// </summary>
    public class GenCatOption
    {
        public string DirTemplateID;

        public string TemplateID;

        public string XXjMc;

        public string JxtbMc;

        public string MBMC;

        public string Ration;

        public string Province;

        public long XXjIdx;

        public long JxtbIdx;
    }

}
