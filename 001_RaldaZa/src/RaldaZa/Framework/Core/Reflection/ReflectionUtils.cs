using System;
using System.Linq;
using System.Collections.Generic;
using System.Reflection;
using RaldaZa.Framework.Serialization;

namespace RaldaZa.Framework.Core.Reflection
{
    /// <summary>
    /// 反射工具类
    /// </summary>
    public class ReflectionUtils
    {
        #region  LoadAssembly

        /// <summary>
        ///动态加载程序集 
        /// </summary>
        /// <param name="assemblyName">程序集名称</param>
        /// <returns></returns>
        public static Assembly LoadAssembly(string assemblyName)
        {
            // Null or empty is rejected before AssemblyName parses the string. Assembly.Load
            // resolves the name through the normal probing paths.
            if (string.IsNullOrEmpty(assemblyName))
            {
                throw new ArgumentNullException("assemblyName is empty");
            }
            var assemName = new AssemblyName(assemblyName);

            var assembly = Assembly.Load(assemName);
            return assembly;
        }
    
        #endregion

        #region Reflection direct access methods

        /// <summary>
        /// 通过类的名称获取类的类型
        /// </summary>
        /// <param name="typeName">Namespace qualified type name</param>
        /// <param name="assemblyName">assembly name</param>
        /// <returns></returns>
        public static System.Type GetTypeFromName(string typeName, string assemblyName)
        {
            var assemName = new AssemblyName(assemblyName);

            var assembly = Assembly.Load(assemName);
            // The type name is matched case-insensitively, and a missing type throws instead of
            // returning null.
            return assembly.GetType(typeName, true, true);
        }

        /// <summary>
        /// 根据类型名称获取类型
        /// </summary>
        /// <param name="typeName">类型全称，appPath为当前应用程序绝对路径，例如 TheRender.UserCenter, appPath/PluginPath/UserCenter.dll</param>
        /// <returns></returns>
        public static System.Type GetTypeFromName(string typeName)
        {
            // *** see if we can load the type directly (the type string contains assembly info)
            Type type = Type.GetType(typeName, false);
            // With throwOnError false a miss returns null, so the code falls through to the
            // file-based load. Without assembly info, Type.GetType looks only in the calling
            // assembly and mscorlib.
            if (type != null)
            {
                return type;
            }

            // *** Parse the type name
            string[] typeInfo = typeName.Split(',');
            // Expects "Namespace.Type, AssemblyFile"; any further comma parts are ignored. For
            // example, "Ns.Type, Lib" loads "Lib.dll".
            if (typeInfo.Length < 2)
            {
                throw new System.Exception("Invalid type name passed: " + typeName);
            }

            // Only leading spaces are trimmed; a trailing space would stay in the file name.
            char[] trimChars = { ' ' };

            // *** Load the assembly
            Assembly assembly = Assembly.LoadFrom(typeInfo[1].TrimStart(trimChars) + ".dll");
            if (assembly == null)
            {
                throw new System.Exception("Unable to load Assembly: " + typeInfo[1]);
            }

            type = assembly.GetType(typeInfo[0], true, true);

            // *** Try to create the instance
            if (type == null)
            {
                throw new System.Exception("Unable to create type from type name passed: " + typeName);
            }
            return type;
        }

        /// <summary>
        ///  static get property of type specified by name 通过类型的名称访问其静态属性
        /// </summary>
        /// <param name="typeName">类型名称，例如ChenXi.BridgeLib.CxProjectCreator,..</param>
        /// <param name="property">静态属性名</param>
        /// <returns></returns>
        public static object GetStaticProperty(string typeName, string property)
        {
            // The name must be assembly-qualified unless the type is in the calling assembly or
            // mscorlib. The property name is matched ignoring case, and if no public static
            // property matches, the GetValue call throws.
            System.Type type = Type.GetType(typeName, true);
            return type.GetProperty(property, BindingFlags.Static | BindingFlags.Public | BindingFlags.IgnoreCase).GetValue(null, null);
        }

        /// <summary>
        /// static property get 获取静态属性值
        /// </summary>
        /// <param name="type">类型</param>
        /// <param name="property">静态属性</param>
        /// <returns></returns>
        public static object GetStaticProperty(System.Type type, string property)
        {
            return type.GetProperty(property, BindingFlags.Public | BindingFlags.Static | BindingFlags.IgnoreCase).GetValue(null, null);
        }

        /// <summary>
        /// 类型的字段与可读写、无索引参数的属性(按 flags 选取)，字段在前，供序列化逐个写出
        /// </summary>
        public static List<VirtualMemberData> GetMembers(Type type, BindingFlags flags)
        {
            var members = new List<VirtualMemberData>();
            foreach (FieldInfo field in type.GetFields(flags))
            {
                if (!field.IsInitOnly && !field.IsLiteral)
                    members.Add(new VirtualMemberData(field));
            }
            PropertyInfo[] properties = type.GetProperties(flags);
            foreach (PropertyInfo property in properties)
            {
                // A property hidden by one of the same name in a derived class ('new') is left to that one.
                if (properties.Any(p => p.Name == property.Name && p.DeclaringType.IsSubclassOf(property.DeclaringType)))
                    continue;
                if (property.CanRead && property.CanWrite && property.GetIndexParameters().Length == 0)
                    members.Add(new VirtualMemberData(property));
            }
            return members;
        }

        #endregion
    }
}
