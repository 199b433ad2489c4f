using System;


namespace Shipping.Data
{
    /// <summary>
    /// Wraps the data entity metadata. 
    /// </summary>
    [Serializable]
    public class EntityDescriptor : IEntityDescriptor
    {
        private const char Seperator = ':';
        private readonly string tableIdentifier;
        private readonly string clientEntityAssemblyName;
        private readonly bool cacheable;
        /// <summary>
        /// A shared placeholder with empty strings, no cacheable flag and a null descriptor type.
        /// </summary>
        private static readonly EntityDescriptor empty = new EntityDescriptor(string.Empty, string.Empty, false, null, string.Empty);
        private readonly System.Type descriptorType;
        private readonly string primaryKeyColumnName;
        /// <summary>
        /// Never assigned.
        /// </summary>
        private readonly Shipping.Entity.IEntity Entity;

        /// <summary>
        /// Initializes a new instance of the <see cref="EntityDescriptor"/> class.
        /// </summary>
        /// <param name="tableIdentifier">The table identifier.</param>
        /// <param name="clientEntityAssemblyName">Assembly name of the client entity.</param>
        /// <param name="cacheable">if set to <c>true</c> [cacheable].</param>
        /// <param name="descriptorType">Type of the descriptor.</param>
        /// <param name="primaryKeyColumnName">Name of the primary key column.</param>
        public EntityDescriptor(string tableIdentifier, string clientEntityAssemblyName, bool cacheable, Type descriptorType, string primaryKeyColumnName)
        {
            this.tableIdentifier = tableIdentifier;
            this.clientEntityAssemblyName = clientEntityAssemblyName;
            this.cacheable = cacheable;
            this.descriptorType = descriptorType;
            this.primaryKeyColumnName = primaryKeyColumnName;
        }

        /// <summary>
        /// Gets the name of the primary key column.
        /// </summary>
        /// <value>The name of the primary key column.</value>
        public string PrimaryKeyColumnName
        {
            get { return this.primaryKeyColumnName; }
        }

        /// <summary>
        /// Gets the name of the client entity assembly.
        /// </summary>
        /// <value>The name of the client entity assembly.</value>
        public string ClientEntityAssemblyName
        {
            get { return this.clientEntityAssemblyName; }
        }
        /// <value>The empty.</value>
        public static EntityDescriptor Empty
        {
            get { return empty; }
        }

        /// <summary>
        /// Gets the table identifier.
        /// </summary>
        /// <value>The table identifier.</value>
        public string TableIdentifier
        {
            get { return this.tableIdentifier; }
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="EntityDescriptor"/> is cacheable.
        /// </summary>
        /// <value><c>true</c> if cacheable; otherwise, <c>false</c>.</value>
        public bool Cacheable
        {
            get { return this.cacheable; }
        }

        /// <summary>
        /// Gets the type of the descriptor.
        /// </summary>
        /// <value>The type of the descriptor.</value>
        public Type DescriptorType
        {
            get { return this.descriptorType; }
        }

        /// <summary>
        /// Determines whether the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <param name="obj">The <see cref="T:System.Object"/> to compare with the current <see cref="T:System.Object"/>.</param>
        /// <returns>
        /// true if the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>; otherwise, false.
        /// </returns>
        public override bool Equals(object obj)
        {
            // Equality uses only descriptorType and cacheable; the table identifier, assembly name
            // and key column are ignored.
            EntityDescriptor descriptor = obj as EntityDescriptor;
            if (descriptor == null)
            {
                return false;
            }
            // Types are compared by reference. Two descriptors with a null type and the same
            // cacheable flag are equal, so any such descriptor equals Empty if it is also not
            // cacheable.
            return descriptor.descriptorType == this.descriptorType && descriptor.cacheable == this.cacheable;
        }

        /// <summary>
        /// Serves as a hash function for a particular type. 
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"/>.
        /// </returns>
        public override int GetHashCode()
        {
            // The hash uses the type alone, which matches Equals because equal descriptors share
            // their type. A null type hashes to 0.
            if (this.descriptorType == null)
            {
                return 0;
            }
            return this.descriptorType.GetHashCode();
        }
    }
}
