/*
 * Gathers extensions of one kind from every loaded assembly. GetExpansionsByType scans the types
 * GetLoadableTypes can read and keeps concrete classes with a public parameterless constructor
 * that IsFactoryOf accepts. It then creates each factory and concatenates what it returns. Nothing
 * is cached, so each call makes new factories and new expansions, and sees only the assemblies
 * loaded by then.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace RaldaZa.Framework.Common
{
    /// <summary>
    /// 插件：收集程序各模块带来的某一类扩展。每个模块以 IExpansionFactory&lt;T&gt; 的实现给出它的扩展，
    /// GetExpansionsByType 在已载入的程序集中找出这些工厂，创建它们并合并所给的扩展。
    /// </summary>
    public sealed class Plugin
    {
        public static readonly Plugin Instance = new Plugin();

        private Plugin()
        {
        }

        /// <summary>
        /// 已载入程序集中所有 IExpansionFactory&lt;T&gt;（有无参构造函数的非抽象类）给出的扩展，按程序集、类型顺序。
        /// </summary>
        public IEnumerable<T> GetExpansionsByType<T>()
        {
            var expansions = new List<T>();
            // Dynamic assemblies are skipped and never scanned.
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic))
            {
                foreach (Type type in GetLoadableTypes(assembly))
                {
                    if (type.IsClass && !type.IsAbstract && IsFactoryOf<T>(type)
                        && type.GetConstructor(Type.EmptyTypes) != null)
                    {
                        // A factory constructor that throws surfaces from Activator as
                        // TargetInvocationException and ends the whole scan.
                        var factory = (IExpansionFactory<T>)Activator.CreateInstance(type);
                        T[] instances = factory.GetExpansionInstances();
                        // A factory may return null, which adds nothing.
                        if (instances != null)
                        {
                            expansions.AddRange(instances);
                        }
                    }
                }
            }
            return expansions;
        }

        /// <summary>
        /// Whether the type is a factory of T; a type that cannot load (a field of a type of a missing assembly) is none.
        /// </summary>
        private static bool IsFactoryOf<T>(Type type)
        {
            try
            {
                return typeof(IExpansionFactory<T>).IsAssignableFrom(type);
            }
            catch (TypeLoadException)
            {
                return false;
            }
        }

        internal static IEnumerable<Type> GetLoadableTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                // Types that failed to load appear as null entries in ex.Types; the rest are still
                // scanned.
                return ex.Types.Where(t => t != null);
            }
        }
    }
}
