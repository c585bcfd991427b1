/*
 * Reflection helpers that read attributes from objects or types and that find and build action
 * classes by their CmdAttribute. CreateActionByAssembly scans an assembly's loadable types for a
 * concrete class that implements TAction, directly or through a base, and whose CmdAttribute
 * matches by name or by id. CreateAction then instantiates that class with the given constructor
 * arguments. When nothing matches, the default of TAction is returned instead of an exception
 * being thrown.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013;

namespace RaldaZa.QD2013
{
	public static class ActionUtils
	{
		public static TAttribute CustomAttributeAs<TAttribute>(this object obj) where TAttribute : Attribute
		{
			return obj.GetType().CustomAttributeAs<TAttribute>();
		}

		public static bool ExistCustomAttribute<TAttribute>(this object obj) where TAttribute : Attribute
		{
			return obj.GetType().ExistCustomAttribute<TAttribute>();
		}

		public static TAttribute CustomAttributeAs<TAttribute>(this Type type) where TAttribute : Attribute
		{
			// With inherit set to true, the search also covers base classes. It yields null when
			// no attribute is found and throws AmbiguousMatchException if more than one applies.
			return (TAttribute)Attribute.GetCustomAttribute(type, typeof(TAttribute), true);
		}

		public static bool ExistCustomAttribute<TAttribute>(this Type type) where TAttribute : Attribute
		{
			return type.CustomAttributeAs<TAttribute>() != null;
		}

		#region private

		/// <summary>
		/// Walks from the type up through BaseType until it reaches null, and answers true at the
		/// first level whose interface list contains interfaceType.
		/// </summary>
		private static bool IsInterfaceImplemented(Type derivedType, Type interfaceType)
		{
			while (derivedType != null)
			{
				if (derivedType.GetInterfaces().Contains(interfaceType))
				{
					return true;
				}
				derivedType = derivedType.BaseType;
			}
			return false;
		}

		private static bool IsEqCmd(Type derivedType, string cmdname, int cmd)
		{
			CmdAttribute ca = derivedType.CustomAttributeAs<CmdAttribute>();
			// A non-empty name decides alone and cmd is ignored; otherwise Id must equal
			// cmd. A type without CmdAttribute never matches.
			if (ca != null && !string.IsNullOrEmpty(cmdname))
			{
				return ca.Name == cmdname;
			}
			return ca != null && ca.Id.Equals(cmd);
		}

		private static Type[] GetActionTypesFromAssembly<TAction>(Assembly assembly)
		{
			// Uses the same filter as the lookups below but without the command check, so it
			// returns every concrete implementer of TAction.
			return RaldaZa.Framework.Common.Plugin.GetLoadableTypes(assembly).Where(type => IsInterfaceImplemented(type, typeof(TAction)) && type.IsClass && !type.IsAbstract).ToArray();
		}

		private static Type GetActionTypeFromAssembly<TAction>(Assembly assembly, string cmdname, int cmd)
		{
			// When several types match, the first in GetTypes order wins. Types that cannot load
			// (under Mono, those built on WPF) are skipped.
			var type = RaldaZa.Framework.Common.Plugin.GetLoadableTypes(assembly).FirstOrDefault(delegate (Type t) {
				return ActionUtils.IsInterfaceImplemented(t, typeof(TAction)) && t.IsClass && !t.IsAbstract && ActionUtils.IsEqCmd(t, cmdname, cmd);
			});
			return type;
		}

		private static Type GetActionTypeFromAssembly<TAction>(string cmdname, int cmd)
		{
			return RaldaZa.Framework.Common.Plugin.GetLoadableTypes(Assembly.GetExecutingAssembly()).FirstOrDefault(delegate (Type t) {
				return ActionUtils.IsInterfaceImplemented(t, typeof(TAction)) && t.IsClass && !t.IsAbstract && ActionUtils.IsEqCmd(t, cmdname, cmd);
			});
		}

		/// <summary>
		/// The result is lazy: the type scan and the attribute reads run again each time the result
		/// is enumerated.
		/// </summary>
		private static IEnumerable<Type> GetActionTypesFromAssembly<TAction>(Assembly assembly, string cmdname, int cmd)
		{
			return RaldaZa.Framework.Common.Plugin.GetLoadableTypes(assembly).Where(delegate (Type t) {
				return ActionUtils.IsInterfaceImplemented(t, typeof(TAction)) && t.IsClass && !t.IsAbstract && ActionUtils.IsEqCmd(t, cmdname, cmd);
			});
		}

		private static IEnumerable<Type> GetActionTypesFromAssembly<TAction>(string cmdname, int cmd)
		{
			return RaldaZa.Framework.Common.Plugin.GetLoadableTypes(Assembly.GetExecutingAssembly()).Where(delegate (Type t) {
				return ActionUtils.IsInterfaceImplemented(t, typeof(TAction)) && t.IsClass && !t.IsAbstract && ActionUtils.IsEqCmd(t, cmdname, cmd);
			});
		}

		/// <summary>
		/// The arguments in pars must fit a constructor of type, or Activator throws. CmdName is
		/// set only when cmdname is non-empty; after a name match that value equals cmdname, while
		/// an id match keeps whatever the constructor set.
		/// </summary>
		private static TAction CreateAction<TAction>(string cmdname, Type type, params object[] pars) where TAction : IBaseAction
		{
			if (type == null)
			{
				return default(TAction);
			}
			TAction t = (TAction)Activator.CreateInstance(type, pars);
			CmdAttribute ca = type.CustomAttributeAs<CmdAttribute>();
			if (ca != null && !string.IsNullOrEmpty(cmdname))
			{
				t.CmdName = ca.Name;
			}
			return t;
		}

		/// <summary>
		/// Searches the assembly that holds ActionUtils. For example, an empty cmdname with cmd 7
		/// builds the first class whose CmdAttribute.Id is 7.
		/// </summary>
		public static TAction CreateActionByAssembly<TAction>(string cmdname, int cmd, params object[] pars)
			where TAction : IBaseAction
		{
			return CreateAction<TAction>(cmdname, GetActionTypeFromAssembly<TAction>(cmdname, cmd), pars);
		}

		public static TAction CreateActionByAssembly<TAction>(Assembly assembly, string cmdname, int cmd, params object[] pars)
			where TAction : IBaseAction
		{
			return CreateAction<TAction>(cmdname, GetActionTypeFromAssembly<TAction>(assembly, cmdname, cmd), pars);
		}
		#endregion
	}
}
