/*
 * Abstract base whose subclasses each supply one parameterless recalculation step.
 */
namespace RaldaZa.QD2013.Model.Calc.ExtendCalc
{
    /// <summary>
    /// 扩展计算：项目工程量的重算
    /// </summary>
    public abstract class Calc
    {
        /// <summary>
        /// Takes no input and returns nothing, so it works only through side effects.
        /// </summary>
        public abstract void CalcXmSl();
    }
}
