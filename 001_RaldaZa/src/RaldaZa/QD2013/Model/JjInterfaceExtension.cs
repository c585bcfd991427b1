/*
 * Adds IsTon to IMaterialData: true only when DW equals "t" exactly, case-sensitive.
 */
namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// IMaterialData接口字段需要延伸的属性
    /// </summary>
    public static class JjInterfaceExtension
    {
        public static bool IsTon(this IMaterialData material)
        {
            return material.DW == "t";
        }
    }
}
