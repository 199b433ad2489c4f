using System;

namespace Shipping.Data
{
	/// <summary>
	/// The EntityDescriptor interface.
	/// </summary>
    public interface IEntityDescriptor
    {
		/// <summary>
		/// Gets TableIdentifier.
		/// </summary>
		string TableIdentifier { get; }

		/// <summary>
		/// Gets PrimaryKeyColumnName.
		/// </summary>
		string PrimaryKeyColumnName { get; }

		/// <summary>
		/// Gets ClientEntityAssemblyName.
		/// </summary>
		string ClientEntityAssemblyName { get; }

		/// <summary>
		/// Gets Cacheable.
		/// </summary>
		bool Cacheable { get; }

		/// <summary>
		/// Gets DescriptorType.
		/// </summary>
		Type DescriptorType { get; }
    }
}
