/*
 * Contract with one parameterless check that returns a bool.
 */
namespace RaldaZa.QD2013.Model
{
    public interface IElementVerifier
    {
        /// <summary>
        /// 检测定额工日是否超过限定范围
        /// </summary>
        bool CheckLimit();
    }
}
