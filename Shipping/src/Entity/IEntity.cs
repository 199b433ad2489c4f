using Shipping.Data;

namespace Shipping.Entity
{
	/// <summary>
	/// An entity that can be matched against a primary key.
	/// </summary>
	public interface IEntity
	{
		/// <summary>
		/// Entities report whether they match the given primary key.
		/// </summary>
		bool Matches(PrimaryKey primaryKey);
	}
}
