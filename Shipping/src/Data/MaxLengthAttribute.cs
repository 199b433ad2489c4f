using System;
using System.Reflection;

namespace Shipping.Data
{
    /// <summary>
    /// Attribute to specify the maximum length of a property
    /// <para>Should this be used  against any domain objects or MDE specific.?
    /// NOT part of the MDE - but part of the Domain Management Framework</para></summary>
    [Serializable, AttributeUsage(AttributeTargets.Property, Inherited=false, AllowMultiple=false)]
    public class MaxLengthAttribute : Attribute
    {
        /// <summary>
        /// The length is not validated, so zero or negative values are stored as given.
        /// </summary>
        private readonly int maxLength;

        public MaxLengthAttribute (int maxLength)
        {
            this.maxLength = maxLength;
        }

        public int MaxLength
        {
            get { return maxLength; }
        }

        public static int GetMaxLength(Type type, string propertyName)
        {
            // Throws NullReferenceException when the property does not exist or has no
            // MaxLengthAttribute.
            return ((MaxLengthAttribute) Attribute.GetCustomAttribute(type.GetProperty(propertyName), typeof(MaxLengthAttribute))).maxLength;
        }
    }
}
