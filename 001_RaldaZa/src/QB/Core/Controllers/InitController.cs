using System;
using System.ComponentModel;

namespace QB.Core.Controllers
{
    /// <summary>
    /// Hands an evaluation controller the changes of its view model's properties.
    /// </summary>
    public class InitController
    {
        /// <summary>
        /// Calls handler, with the property's new value, each time the source's property of that
        /// name changes (a source without change notice never calls it).
        /// </summary>
        public void RegisterPropertyChanged<T>(object source, string propertyName, Action<object, PropertyChangedExtendedEventArgs<T>> handler)
        {
            INotifyPropertyChanged notifier = source as INotifyPropertyChanged;
            if (notifier == null)
            {
                return;
            }
            notifier.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName != propertyName)
                {
                    return;
                }
                System.Reflection.PropertyInfo property = sender.GetType().GetProperty(propertyName);
                T value = property == null ? default(T) : (T)property.GetValue(sender, null);
                handler(sender, new PropertyChangedExtendedEventArgs<T>(propertyName, value));
            };
        }

        /// <summary>
        /// Calls handler each time the source's property of that name changes.
        /// </summary>
        public void RegisterPropertyChanged(object source, string propertyName, Action<object, PropertyChangedEventArgs> handler)
        {
            INotifyPropertyChanged notifier = source as INotifyPropertyChanged;
            if (notifier == null)
            {
                return;
            }
            notifier.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == propertyName)
                {
                    handler(sender, e);
                }
            };
        }
    }

    /// <summary>
    /// A property's change with its new value.
    /// </summary>
    public class PropertyChangedExtendedEventArgs<T> : PropertyChangedEventArgs
    {
        public PropertyChangedExtendedEventArgs(string propertyName, T newValue)
            : base(propertyName)
        {
            NewValue = newValue;
        }

        public T NewValue { get; private set; }
    }
}
