using System;
using System.Reflection;

namespace Shipping.Data
{
	/// <summary>
	/// Attribute to specify an min and max value of a numeric property
	/// <para>Should this be used again any domain objects or MDE specific.?
	/// MovementType is not part of the MDE - but part of the Domain Manage framework
	/// </para>
	/// </summary>
	[Serializable, AttributeUsage(AttributeTargets.Property, Inherited=false, AllowMultiple=false)]
	public class RangeAttribute : Attribute
	{
		private readonly int minValue;
		private readonly int maxValue;
		private readonly int incrementStep;
		private readonly string negativeSign;
				
		/// <summary>
		/// Fields that the chosen constructor does not set keep their defaults: the increment step
		/// is 0 and the negative sign is null.
		/// </summary>
		public RangeAttribute (int minvalue, int maxvalue)
		{
			this.minValue = minvalue;
			this.maxValue = maxvalue;
		}

		public RangeAttribute (int minvalue, int maxvalue, string negativesign)
		{
			this.minValue = minvalue;
			this.maxValue = maxvalue;
			this.negativeSign = negativesign;
		}
		public RangeAttribute (int minvalue, int maxvalue, int incrementstep)
		{
			this.minValue = minvalue;
			this.maxValue = maxvalue;
			this.incrementStep = incrementstep;
		}
		
		public static int GetMinValue(Type type, string propertyName)
		{
			// All getters throw NullReferenceException when the property does not exist or has no
			// RangeAttribute.
			return ((RangeAttribute)Attribute.GetCustomAttribute(type.GetProperty(propertyName), typeof(RangeAttribute))).minValue;
		}

		public static int GetMaxValue(Type type, string propertyName)
		{
			return ((RangeAttribute)Attribute.GetCustomAttribute(type.GetProperty(propertyName), typeof(RangeAttribute))).maxValue;
		}

		public static string GetNegativeSign(Type type, string propertyName)
		{
			return ((RangeAttribute)Attribute.GetCustomAttribute(type.GetProperty(propertyName), typeof(RangeAttribute))).negativeSign;
		}

		public static int GetIncrementStep(Type type, string propertyName)
		{
			return ((RangeAttribute)Attribute.GetCustomAttribute(type.GetProperty(propertyName), typeof(RangeAttribute))).incrementStep;
		}
	}
}
