/*
 * Abstract base for objects that report property changes through INotifyPropertyChanged. Property
 * setters go through Set or SetProperty, which compare the old and new value, store the new one
 * and raise a notification only when they differ. The property name can come from a string, from
 * the calling member's name, or from a lambda that reads a property. Every notification ends in
 * the virtual OnPropertyChanged(PropertyChangedEventArgs), which records the name on
 * QB.Fx.Applications.ViewModel.PropertyName and then calls the subscribers, through their
 * dispatcher when the delegate's target is a DispatcherObject.
 */
namespace QB.Fx
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Linq.Expressions;
	using System.Reflection;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Runtime.Serialization;
	using System.Windows.Threading;

	/// <summary>
	/// 基础添加属性改变通知
	/// </summary>
	[Serializable]
	[ComVisible(false)]
	[DataContract(IsReference = true)]
	public abstract class BindableBase : INotifyPropertyChanged
	{
		///<summary>
		/// 属性改变通知
		///</summary>
		private PropertyChangedEventHandler _PropertyChanged;

		///<summary>
		/// 属性改变通知
		///</summary>
		public event PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				_PropertyChanged += value;
			}
			remove { _PropertyChanged -= value; }
		}

		/// <summary>
		/// 设置值
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="propertyExpression"></param>
		/// <param name="field"></param>
		/// <param name="value"></param>
		/// <returns></returns>
		protected bool Set<T>(Expression<Func<T>> propertyExpression, ref T field, T value)
		{
			// The lambda must read a property directly. For example, () => Title yields "Title",
			// while a field read or a method call throws ArgumentException.
			MemberExpression memberExpression = propertyExpression.Body as MemberExpression;
			if (memberExpression == null || memberExpression.Member.MemberType != MemberTypes.Property)
				throw new ArgumentException("参数类型不是字段");
			return Set(memberExpression.Member.Name, ref field, value);
		}

		/// <summary>
		/// 设置值
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="propertyName"></param>
		/// <param name="field"></param>
		/// <param name="value"></param>
		/// <returns></returns>
		protected bool Set<T>(string propertyName, ref T field, T value)
		{
			// Uses the default equality comparer, so setting 5 over 5 raises nothing and returns
			// false.
			if (EqualityComparer<T>.Default.Equals(field, value)) return false;
			field = value;
			// The field is assigned first so that handlers reading the property see the new value.
			RaisePropertyChanged(propertyName);
			return true;
		}

		/// <summary>
		/// 设置值，属性名取调用的属性
		/// </summary>
		protected bool SetProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
		{
			// [CallerMemberName] fills in the calling property's name, so a call inside the Title
			// setter raises "Title".
			return Set(propertyName, ref field, value);
		}

		/// <summary>
		/// 引发属性值改变
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="propertyExpression"></param>
		protected void RaisePropertyChanged<T>(Expression<Func<T>> propertyExpression)
		{
			MemberExpression memberExpression = propertyExpression.Body as MemberExpression;
			if (memberExpression == null || memberExpression.Member.MemberType != MemberTypes.Property)
				throw new ArgumentException("参数类型不是字段");
			RaisePropertyChanged(memberExpression.Member.Name);
		}

		///<summary>
		/// 属性改变通知
		///</summary>
		///<param name="propertyName">属性</param>
		protected void RaisePropertyChanged(string propertyName)
		{
			OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
		}

		///<summary>
		/// 属性改变通知
		///</summary>
		///<param name="propertyName">属性</param>
		protected void OnPropertyChanged(string propertyName)
		{
			OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
		}

		///<summary>
		/// 属性改变通知
		///</summary>
		///<param name="e">属性</param>
		protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
		{
			// The name is recorded before the subscriber check, even when nothing is subscribed.
			QB.Fx.Applications.ViewModel.PropertyName = e.PropertyName;
			// Copying the delegate to a local keeps it non-null between the check and the call,
			// even if a subscriber is removed meanwhile.
			var handler = _PropertyChanged;
			if (handler != null)
			{
				//需要UI线程执行时需要使用
				if (handler.Target is DispatcherObject)
				{
					// For a multicast delegate, Target is the last subscriber's target, so that
					// one subscriber decides how the whole list is invoked.
					var dispatcher = ((DispatcherObject)handler.Target).Dispatcher;
					// BeginInvoke only queues the call, so the handlers run after this method, and
					// after Set, have returned.
					if (dispatcher != null)
						dispatcher.BeginInvoke(new Action(() => handler(this, e)));
					else
						handler(this, e);
				}
				else
					handler(this, e);
			}
		}
	}
}
