/*
 * A MEF export of IZtbDog. Its Initialize hands back the flag it is given, unchanged, and a static
 * flag sits alongside that any code can read or set.
 */
using System.Runtime.InteropServices;
using System.ComponentModel.Composition;

namespace QB.Core.Services
{
    [Export(typeof(IZtbDog))]
    [ComVisible(false)]
    public class JudgeZtbService : IZtbDog
    {
        /// <summary>
        /// Shared by all instances. It starts false, and Initialize never touches it.
        /// </summary>
        private static bool boolZtbDog = false;
        public static bool BoolZtbDog { get => boolZtbDog; set => boolZtbDog = value; }
        /// <summary>
        /// 初始化加密狗检测
        /// </summary>
        /// <param name="boolZbdog">加密狗标识</param>
        /// <returns></returns>
        public bool Initialize(bool boolZbdog)
        {
            return boolZbdog;
        }
    }
}
