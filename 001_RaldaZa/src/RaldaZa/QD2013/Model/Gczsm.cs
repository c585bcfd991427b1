using System;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 编制说明模型: the compilation description of a project overview (Gcms.Gczsm).
    /// </summary>
    [Serializable]
    public class Gczsm : Element
    {
        public Gczsm()
        {
        }

        public Gczsm(object owner)
            : base(owner)
        {
        }
    }
}
