/*
 * Saves and restores state by copying same-named public properties between two objects. Push
 * copies from Value into MyValue, and Pop copies back. Both use a property map from a static
 * TypeCache shared by all instances. Subclasses say whether they serialize, can copy their own
 * declared properties from another store, and Clear resets every writable property to its type's
 * default.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Linq.Expressions;

using RaldaZa.Framework.Serialization;

namespace RaldaZa.QD2013.Model
{
    [Serializable]
    public abstract class StoreInfoReflect:StoreInfo,ICanSerializer
    {
        private static readonly TypeCache typeCache;

        public abstract bool CanSerializer();

        internal class TypeCache
        {
            private Dictionary<string, Dictionary<PropertyInfo, PropertyInfo>> typeDictionary;

            internal Dictionary<PropertyInfo, PropertyInfo> GetPropertyInfos(Type type1, Type type2)
            {
                if (type1 == null || type2 == null) return null;
            
                // Keys are the two type names joined by an arrow, one key for each direction.
                string k1 = type1 + "->" + type2;
                string k2 = type2 + "->" + type1;

                Dictionary<PropertyInfo, PropertyInfo> result = null;
                this.typeDictionary.TryGetValue(k1, out result);
                // A map cached only for the reverse direction is inverted for this call and is not
                // stored.
                if (result == null && this.typeDictionary.TryGetValue(k2, out result))
                    result = result.ToDictionary(p => p.Value, p => p.Key);
                if (result == null)
                {
                    // Pairs each public property of type1 with type2's property of the same name;
                    // names that type2 lacks are left out.
                    result = (from p1 in type1.GetProperties()
                              let p2 = type2.GetProperty(p1.Name)
                              where p2 != null
                              select new { p1, p2 }).ToDictionary(p => p.p1, p => p.p2);

                    this.typeDictionary.Add(k1, result);
                }
                // An empty map is cached but returned as null, so Push and Pop then copy nothing.
                return result.Count == 0 ? null : result;
            }

            public TypeCache()
            {
                this.typeDictionary = new Dictionary<string, Dictionary<PropertyInfo, PropertyInfo>>();
            }
        }

        public StoreInfoReflect()
        {
        }

        public StoreInfoReflect(object owner):base(owner)
        {
        }

        private Dictionary<PropertyInfo, PropertyInfo> GetDict()
        {
            // Both Value and MyValue must be set. Push and Pop both look up the map in the same
            // order, value type to store type.
            Type valueType = this.Value.GetType();
            Type myValueType = this.MyValue.GetType();

            return typeCache.GetPropertyInfos(valueType, myValueType);
        }

        static StoreInfoReflect()
        {
            typeCache = new TypeCache();
        }

        public override void Push()
        {
            var dict = this.GetDict();
            if (dict != null)
            {
                foreach (var item in dict)
                {
                    // Reads each property of Value and writes it to the property of MyValue with
                    // the same name.
                    item.Value.SetValue(this.MyValue, item.Key.GetValue(this.Value, null),null);
                }
            }
        }

        public override void Pop()
        {
            var dict = this.GetDict();
            if (dict != null)
            {
                foreach (var item in dict)
                {
                    item.Key.SetValue(this.Value, item.Value.GetValue(this.MyValue, null),null);
                }
            }
        }

        public static object DefaultForType(Type targetType)
        {
            // Non-nullable value types get their zero value (int 0, bool false); reference types
            // and Nullable types get null.
            return targetType.IsValueType && Nullable.GetUnderlyingType(targetType) == null
                   ? Activator.CreateInstance(targetType)
                   : null;
        }

        /// <summary>
        /// The object whose values the store keeps (Push copies from it, Pop back to it) and the
        /// object that keeps them.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public object Value { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public object MyValue { get; set; }

        /// <summary>
        /// Copies from info every public property that T itself declares and that can be read and
        /// written; info must be a T (otherwise nothing is copied).
        /// </summary>
        protected void AssignStoreInfoReflectValues<T>(IBaseStoreInfo info) where T : StoreInfoReflect
        {
            // this must be a T as well.
            if (!(info is T) || !(this is T))
                return;
            // DeclaredOnly leaves out inherited properties such as Value and MyValue; indexers are
            // skipped.
            var props = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                .Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0);
            foreach (var pro in props)
            {
                pro.SetValue(this, pro.GetValue(info, null), null);
            }
        }

        public override void Clear()
        {
            // Unlike the copy above, this includes inherited properties, so Value and MyValue are
            // cleared too.
            var props = this.GetType().GetProperties().Where(p => p.CanRead && p.CanWrite);
            foreach (var pro in props)
            {
                pro.SetValue(this, DefaultForType(pro.PropertyType), null);
            }
        }
    }
}
