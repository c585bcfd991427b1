namespace RaldaZa.Framework.Core
{
    /// <summary>
    /// 对象关系的查找
    /// </summary>
    public static class Objs
    {
        /// <summary>
        /// 沿拥有关系向上找
        /// </summary>
        public static class Inh
        {
            /// <summary>
            /// 对象的上一级：对象实现 TOwner(IGetOwner)时为它的 Owner，否则为 null
            /// </summary>
            public static object FindInhParentExForm<TOwner>(object obj) where TOwner : class, IGetOwner
            {
                var owner = obj as TOwner;
                return owner != null ? owner.GetOwner() : null;
            }
        }
    }
}
