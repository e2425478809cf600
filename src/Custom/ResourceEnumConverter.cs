/*
 * Maps enum values to their display text in Resource and maps that text back, for use as a type
 * converter.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace NinjaTrader.Custom
{
	/// <summary>
	/// Shows each enum value as its text from Resource and reads that text back.
	/// </summary>
	public class ResourceEnumConverter : EnumConverter
	{
		public ResourceEnumConverter(Type type)
			: base(type)
		{
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			// Tries every value of the enum for matching text; a value that is not a string, or
			// text that matches nothing, falls back to the base enum parsing of names.
			return Enum.GetValues(EnumType).Cast<object>().FirstOrDefault(v => Text(v) == value as string) ?? base.ConvertFrom(context, culture, value);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			return destinationType == typeof(string) && EnumType.IsInstanceOfType(value) ? Text(value) : base.ConvertTo(context, culture, value, destinationType);
		}

		private string Text(object value)
		{
			// The property name is the enum type's name followed by the value's name, so
			// TextPosition and TopLeft give TextPositionTopLeft.
			return (string)typeof(Resource).GetProperty(EnumType.Name + value).GetValue(null);
		}
	}
}
