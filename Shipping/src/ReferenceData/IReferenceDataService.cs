using System.Collections;
using Shipping.ComponentModel;
using Shipping.Data;
using Shipping.Remoting;

namespace Shipping.ReferenceData
{
	/// <summary>
	/// An Interface providing service methods for retrieving reference data.
	/// </summary>
	[BusinessService("Shipping.ReferenceData.ReferenceDataServiceFacade", "Shipping")]
	public interface IReferenceDataService
	{
		/// <summary>
		/// Returns the list of Entities specified by the EntityDescriptor.
		/// </summary>
		/// <typeparam name="TEntity">Entity Type to retrieve</typeparam>
		/// <param name="descriptor">IEntityDescriptor</param>
		/// <param name="filter">Filter</param>
		/// <returns>the list of Entities specified by the EntityDescriptor</returns>
		IBindingListNemo<TEntity> GetList<TEntity>(IEntityDescriptor descriptor, Filter filter);

		/// <summary>
		/// Returns the list of Entities specified by the EntityDescriptor.
		/// </summary>
		/// <param name="descriptor">IEntityDescriptor</param>
		/// <param name="filter">Filter</param>
		/// <returns>the list of Entities specified by the EntityDescriptor</returns>
		IList GetList(IEntityDescriptor descriptor, Filter filter);
	}
}
