/*
 * Public option holder with seven string fields and two long fields. With no initializers, the
 * strings start as null and the longs as 0.
 */
namespace RaldaZa.QD2013.TemplateCenter
{
    using System.Runtime.CompilerServices;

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
