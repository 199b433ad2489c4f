using System.ComponentModel;
using Shipping.Data;

namespace Shipping.ComponentModel
{
	/// <summary>
	/// Interface for Filterable BindingListNemo.
	/// </summary>
	/// <typeparam name="T">The type of the list items.</typeparam>
	public interface IBindingListNemo<T> : IBindingList
	{
		/// <summary>
		/// BindingListNemo's implementation throws NotSupportedException.
		/// </summary>
		void Merge(IBindingListNemo<T> bindingListNemo);

		/// <summary>
		/// Filters data based on a filter T.
		///	Caution is advised when using this method against large result sets. 
		///	It might cause performance degradation.
		/// </summary>
		/// <param name="filter">Filter.</param>
		/// <returns>BindingListNemo<T>.</returns>
		BindingListNemo<T> Select(Filter filter);
	}

}
