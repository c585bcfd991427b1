/*
 * Keeps per-type reflection results in thread-safe static dictionaries, so serialization code gets
 * the fields and properties passing IsSerializable without reflecting again. Field and property
 * lists fill lazily on first request. The member map and the name-to-type map fill only through
 * CacheReadAndWriteByType, which must run before GetMemberInfos or GetTypeInCache can find a type.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using RaldaZa.Runtime;

namespace RaldaZa.Framework.Serialization
{
    public static class SerializerRwCache
    {
        // 读取字段缓存
        static ConcurrentDictionary<Type, IEnumerable<FieldInfo>> _cacheReadFields = new ConcurrentDictionary<Type, IEnumerable<FieldInfo>>();
        // 读取属性缓存
        static ConcurrentDictionary<Type, IEnumerable<PropertyInfo>> _cacheReadProps = new ConcurrentDictionary<Type, IEnumerable<PropertyInfo>>();
        /// <summary>
        /// Per type, the fields and properties passing IsSerializable, as built by ToMyDic; written
        /// only by CacheReadAndWriteByType.
        /// </summary>
        static ConcurrentDictionary<Type, IDictionary<string, MemberInfo>> _cachemembers = new ConcurrentDictionary<Type, IDictionary<string, MemberInfo>>(); 
        static ConcurrentDictionary<string, Type> _cacheTypes = new ConcurrentDictionary<string, Type>();      //加载到内存的类型
        /// <summary>
        /// 类型：成员信息
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static IEnumerable<FieldInfo> GetFieldInfos(Type type)
        {
            // Fills the cache on the first request for a type.
            return SerializerRwCache._cacheReadFields.GetOrAdd(type, t => (from p in t.GetFields() where p.IsSerializable() select p).ToList());
        }
        /// <summary>
        /// 获取属性信息
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>

        public static IEnumerable<PropertyInfo> GetPropInfos(Type type)
        {
            // Fills the cache on the first request for a type.
            return SerializerRwCache._cacheReadProps.GetOrAdd(type, t => (from p in t.GetProperties() where p.IsSerializable() select p).ToList());
        }

        /// <summary>
        /// 基于类型进行成员信息和属性信息的读写缓存
        /// </summary>
        /// <param name="type"></param>
        public static void CacheReadAndWriteByType(Type type)
        {
                _cacheTypes.TryAdd(type.FullName ?? type.Name, type);
                // The member map is stored only when some entry of geteffectiveTypes contains the
                // type's simple name, or the name is GljgcxxZsBean; TryAdd keeps the first map if
                // a type is cached twice.
                if (ProjectContext.Instance.geteffectiveTypes.Where(t => t.Contains(type.Name) || type.Name == "GljgcxxZsBean").FirstOrDefault() != null)
            _cachemembers.TryAdd(type, (from p in type.GetFields() where p.IsSerializable() select p).Concat<MemberInfo>(from p in type.GetProperties() where p.IsSerializable()  select p).ToMyDic());
        }

        /// <summary>
        /// 根据类型名获取类型
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static Type GetTypeInCache(string name)
        {
            // Returns the first cached full name ending in "." plus the name, so types sharing a
            // name in two namespaces yield whichever is enumerated first; no match gives null.
            return _cacheTypes.FirstOrDefault(t => t.Key.EndsWith("." + name)).Value;
        }
        
        /// <summary>
        /// 获取成员缓存信息
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static IDictionary<string, MemberInfo> GetMemberInfos(Type type)
        {
            // Throws KeyNotFoundException when no map was stored for the type, including when the
            // filter above skipped it.
            return _cachemembers[type];
        }
    }
}
