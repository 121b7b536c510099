using System;
using System.ComponentModel;

namespace RENMETIX.Common
{
	#region Getter and setter code attributes

	/// <summary>Marks a property whose getter code a GetterCodeAttribute gives.</summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class GetGetterCodeAttribute : Attribute
	{
	}

	/// <summary>Getter code shown for a property.</summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class GetterCodeAttribute : Attribute
	{
		private string _gettercode;
		public GetterCodeAttribute(string GetterCode) { _gettercode = GetterCode; }
		public string GetterCode { get { return _gettercode; } }
	}

	/// <summary>Marks a property whose setter code a SetterCodeAttribute gives.</summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class GetSetterCodeAttribute : Attribute
	{
	}

	/// <summary>Setter code shown for a property.</summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class SetterCodeAttribute : Attribute
	{
		private string _settercode;
		public SetterCodeAttribute(string SetterCode) { _settercode = SetterCode; }
		public string SetterCode { get { return _settercode; } }
	}

	#endregion

	#region CustomPropertyDescriptor

	/// <summary>
	/// Wraps a property of an owner object, so that whatever component a property grid passes,
	/// the value is read from and written to the owner.
	/// </summary>
	public class CustomPropertyDescriptor : PropertyDescriptor
	{
		private PropertyDescriptor _inner;
		private object _owner;

		public CustomPropertyDescriptor(PropertyDescriptor inner, object owner) : base(inner)
		{
			_inner = inner;
			_owner = owner;
		}

		public override Type ComponentType { get { return _inner.ComponentType; } }
		public override bool IsReadOnly { get { return _inner.IsReadOnly; } }
		public override Type PropertyType { get { return _inner.PropertyType; } }
		public override bool CanResetValue(object component) { return _inner.CanResetValue(_owner); }
		public override object GetValue(object component) { return _inner.GetValue(_owner); }
		public override void ResetValue(object component) { _inner.ResetValue(_owner); }
		public override void SetValue(object component, object value) { _inner.SetValue(_owner, value); }
		public override bool ShouldSerializeValue(object component) { return _inner.ShouldSerializeValue(_owner); }
	}

	#endregion

	#region Collection indexers

	public partial class SettingsCollection
	{
		/// <summary>Message ids of the settings collections.</summary>
		public enum Msgs
		{
			/// <summary>%1 - this collection, %2 - the object of another type</summary>
			USETOOBJECT = 8101
		}

		/// <summary>The Setting whose Index is the given key, or null.</summary>
		public Setting this[int index]
		{
			get
			{
				foreach (Setting setting in this.List)
				{
					if (setting.Index == index) return setting;
				}
				return null;
			}
		}
	}

	public partial class DataSettingsCollection
	{
		/// <summary>The Setting whose Index is the given key, or null.</summary>
		public Setting this[int index]
		{
			get
			{
				foreach (Setting setting in this.List)
				{
					if (setting.Index == index) return setting;
				}
				return null;
			}
		}
	}

	#endregion
}
