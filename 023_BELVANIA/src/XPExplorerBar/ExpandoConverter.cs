/*
 * Lets design-time serialization write an Expando as a call to its parameterless constructor.
 * CanConvertTo reports InstanceDescriptor as supported, and ConvertTo builds that descriptor.
 * Every other conversion is passed to the base TypeConverter.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms.Design;

namespace BELVANIA.XPExplorerBar
{
	/// <summary>
	/// Provides ability to convert an expando into another type (typically: code)
	/// </summary>
	internal class ExpandoConverter: TypeConverter
	{
		/// <summary>
		/// Called to determine whether the conversion is available.
		/// </summary>
		/// <param name="context">ITypeDescriptorContext</param>
		/// <param name="destinationType">Type of destination</param>
		/// <returns>True if can convert, false otherwise.</returns>
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if (destinationType==typeof(InstanceDescriptor))
			{
				return true;
			}
			return base.CanConvertTo(context, destinationType);
		}

		/// <summary>
		/// Handles the conversion
		/// </summary>
		/// <param name="context">ITypeDescriptorContext</param>
		/// <param name="culture">CultureInfo</param>
		/// <param name="value">Value in the control</param>
		/// <param name="destinationType">Type of the destination</param>
		/// <returns>Destination</returns>
		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, Object value, Type destinationType)
		{
			if (destinationType==typeof(InstanceDescriptor) && value is Expando)
			{
				// The empty Type array selects the public parameterless constructor. If there is
				// none, ci is null and the call falls through to the base conversion.
				ConstructorInfo ci=typeof(Expando).GetConstructor(new System.Type[]{});
				if (ci!=null) 
				{	
					// No arguments, and isComplete is false, so the descriptor only creates the
					// object; the serializer still writes the remaining property values
					// separately.
					return new InstanceDescriptor(ci, null, false);
				}
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
