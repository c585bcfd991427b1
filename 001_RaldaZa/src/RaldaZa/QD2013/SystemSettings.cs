using System;
using System.Collections.Generic;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// The user's settings of the running program, one object a kind of settings (GetKeyWork).
    /// </summary>
    public sealed class SystemSettings
    {
        private static readonly SystemSettings current = new SystemSettings();
        private readonly Dictionary<Type, object> works = new Dictionary<Type, object>();

        public static SystemSettings Current
        {
            get { return current; }
        }

        /// <summary>
        /// The settings of the kind, made with their defaults on first use.
        /// </summary>
        public T GetKeyWork<T>() where T : class, new()
        {
            object work;
            if (!works.TryGetValue(typeof(T), out work))
            {
                work = new T();
                works[typeof(T)] = work;
            }
            return (T)work;
        }
    }

    /// <summary>
    /// The user's template options: the name projects made from catalog data are kept under in the
    /// template store when the projects are closed (SaveCaptionName).
    /// </summary>
    public class ModelUserOptions
    {
        public ModelUserOptions()
        {
            SaveCaptionName = "我的模板";
        }

        public string SaveCaptionName { get; set; }
    }
}
