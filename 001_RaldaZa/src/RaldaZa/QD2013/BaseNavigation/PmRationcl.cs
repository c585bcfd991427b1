/*
 * Carries one specialty type as a ration classification condition.
 */
namespace RaldaZa.QD2013.Entity
{
    /// <summary>
    /// 项目管理平台的定额分类条件：专业类型
    /// </summary>
    public class PmRationcl
    {
        public string Specialtytype { get; set; }
    }
}
