/*
 * Finds every type in the executing assembly that implements IElementCheck and creates one
 * instance of each, giving ElementCheckHelper its list of runnable checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace RaldaZa.QD2013.QdViewShare.Check
{
    public static class ElementCheckUtils
    {
        /// <summary>
        /// 获取检验工料的所有方法
        /// </summary>
        /// <returns></returns>
        public static List<IElementCheck> GetChecks()
        {
            var checks = GetCheckTypesFromAssembly<IElementCheck>(Assembly.GetExecutingAssembly());
            return checks.Select(type => CreateCheck(type)).ToList();
        }

        /// <summary>
        /// 获取类型的自定义属性
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static ElementCheckAttribute GetElementCheckAttribute(Type type)
        {
            // SingleOrDefault gives null when the attribute is absent and throws if it appears
            // more than once; passing false ignores attributes on base classes.
            return type.GetCustomAttributes(typeof(ElementCheckAttribute), false).Cast<ElementCheckAttribute>().SingleOrDefault();
        }

        /// <summary>
        /// 创建类型的一个实例
        /// </summary>
        /// <param name="type"></param>
        /// <param name="pars"></param>
        /// <returns></returns>
        public static IElementCheck CreateCheck(Type type, params object[] pars)
        {
            // GetChecks passes no arguments, so each found type needs a public parameterless
            // constructor.
            return (IElementCheck)Activator.CreateInstance(type, pars);
        }

        /// <summary>
        /// 从一个文件静静搜索符合特定接口的类型
        /// </summary>
        /// <typeparam name="TCheck"></typeparam>
        /// <param name="assembly"></param>
        /// <returns></returns>
        public static Type[] GetCheckTypesFromAssembly<TCheck>(Assembly assembly)
        {
            // Only the assembly holding this class is searched; GetTypes throws
            // ReflectionTypeLoadException if any type fails to load.
            return assembly.GetTypes().Where(t => IsInterfaceImplemented(t, typeof(TCheck))).ToArray();
        }

        /// <summary>
        /// 检验特定继承关系是否存在
        /// </summary>
        /// <param name="derivedType"></param>
        /// <param name="interfaceType"></param>
        /// <returns></returns>
        private static bool IsInterfaceImplemented(Type derivedType, Type interfaceType)
        {
            // Excludes TCheck itself but keeps any other type assignable to it, including abstract
            // or interface types.
            return interfaceType.IsAssignableFrom(derivedType) && interfaceType != derivedType;
        }
    }
}
