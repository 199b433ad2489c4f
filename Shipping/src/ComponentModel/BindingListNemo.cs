/*
 * Filters a BindingList in memory. Select reads one Filter and finds the named column through
 * GetPropertyDescriptor, which takes the item type from the list's indexer. It then copies every
 * item whose property value passes the operator into a new list, keeping the original order and
 * the same item references. Equality uses object.Equals. The ordering and range operators go
 * through helpers that pick a comparison from the filter value's type, and LIKE goes through
 * IsTextFound. An operator or value type that is not handled gives an empty list, not an error.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using Shipping.Data;

namespace Shipping.ComponentModel
{
	/// <summary>
	/// BindingListNemo extends BindingList to provide a strongly typed object.
	/// </summary>
	/// <typeparam name="T">The type to be used when constructing the BindingListNemo.</typeparam>
	[Serializable]
	public class BindingListNemo<T> : BindingList<T>, IBindingListNemo<T>
	{
		public BindingListNemo()
			: base()
		{
		}

		public BindingListNemo(IList<T> list)
			: base(list)
		{
		}

		/// <summary>
		/// Every call throws, whatever the argument, so code holding an IBindingListNemo cannot
		/// merge into this list.
		/// </summary>
		public void Merge(IBindingListNemo<T> bindingListNemo)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Filters data based on a filter T.
		///	Caution is advised when using this method against large result sets. 
		///	It might cause performance degradation.
		/// </summary>
		/// <param name="filter">Filter.</param>
		/// <returns>BindingListNemo<T>.</returns>
		public BindingListNemo<T> Select(Filter filter)
		{
			// Create the result set
			BindingListNemo<T> result = new BindingListNemo<T>();

			// Get the property descriptor based on filter column name
			PropertyDescriptor propertyDescriptor = GetPropertyDescriptor(filter.FilterCriteriaDetails.ColumnName);
			// The filter value's runtime type must equal the property type exactly; an int value
			// against a double property throws. A null value is compared as it is.
			if (filter.FilterCriteriaDetails.ColumnValue != null && propertyDescriptor.PropertyType != filter.FilterCriteriaDetails.ColumnValue.GetType())
			{
				// This is thrown before any item is read, so a mismatched filter never gives a
				// partial result.
				throw new ArgumentException("Entity Property type does not match value type");
			}

			// Apply the value against each item in the collection.
			if (filter.FilterCriteriaDetails.IsBinaryOperator)
			{
				// OperatorString is matched exactly, with case. Any string not listed falls out of
				// the switch to the empty result below.
				switch (filter.FilterCriteriaDetails.OperatorString)
				{
					case "=":
						foreach (T entity in this)
						{
							// Boxed values compare by value, so an int property holding 89 equals
							// a filter value of 89, while strings compare with case.
							object propertyValue = propertyDescriptor.GetValue(entity);
							// The static Equals takes a null stored value too.
							if (object.Equals(propertyValue, filter.FilterCriteriaDetails.ColumnValue))
							{
								result.Add(entity);
							}
						}
						break;
					
					case "<>":
						foreach (T entity in this)
						{
							object propertyValue = propertyDescriptor.GetValue(entity);
							// An item holding null is kept whenever the filter value is not null.
							if (!object.Equals(propertyValue, filter.FilterCriteriaDetails.ColumnValue))
							{
								result.Add(entity);
							}
						}
						break;
					
					case ">":
						object oColumnValue = filter.FilterCriteriaDetails.ColumnValue;
						// String and bool values have no ordering here, so they skip the loop and
						// the result stays empty. A null filter value enters the loop, but
						// IsGreater returns false for every item.
						if (!(oColumnValue is string) && !(oColumnValue is bool))
						{
							foreach (T entity in this)
							{
								object propertyValue = propertyDescriptor.GetValue(entity);
								// The type check above made the filter value's type equal the
								// property type, so the unboxing casts in the helper fit the item
								// value.
								if (IsGreater(propertyValue, oColumnValue))
								{
									result.Add(entity);
								}
							}
						}
						break;
					
					// This has the same guard and loop as the > case, using IsGreaterOrEqual; the
					// < and <= cases below follow it too.
					case ">=":
						object oColumnValueGreaterOrEqual = filter.FilterCriteriaDetails.ColumnValue;
						if (!(oColumnValueGreaterOrEqual is string) && !(oColumnValueGreaterOrEqual is bool))
						{
							foreach (T entity in this)
							{
								object propertyValue = propertyDescriptor.GetValue(entity);
								if (IsGreaterOrEqual(propertyValue, oColumnValueGreaterOrEqual))
								{
									result.Add(entity);
								}
							}
						}
						break;
					
					case "<":
						object oColumnValueLesser = filter.FilterCriteriaDetails.ColumnValue;
						if (!(oColumnValueLesser is string) && !(oColumnValueLesser is bool))
						{
							foreach (T entity in this)
							{
								object propertyValue = propertyDescriptor.GetValue(entity);
								if (IsLesser(propertyValue, oColumnValueLesser))
								{
									result.Add(entity);
								}
							}
						}
						break;
					
					case "<=":
						object oColumnValueLesserOrEqual = filter.FilterCriteriaDetails.ColumnValue;
						if (!(oColumnValueLesserOrEqual is string) && !(oColumnValueLesserOrEqual is bool))
						{
							foreach (T entity in this)
							{
								object propertyValue = propertyDescriptor.GetValue(entity);
								if (IsLesserOrEqual(propertyValue, oColumnValueLesserOrEqual))
								{
									result.Add(entity);
								}
							}
						}
						break;

					case "LIKE":
						object oLikeColumnValue = filter.FilterCriteriaDetails.ColumnValue;
						// LIKE needs a string filter value. Any other value, null included, leaves
						// the result empty.
						if (oLikeColumnValue is string)
						{
							foreach (T entity in this)
							{
								// Once the filter value is a string, the exact type check above
								// means the property is a string, so this cast fits.
								string propertyValue = (string) propertyDescriptor.GetValue(entity);
								if (propertyValue != null && IsTextFound(propertyValue, oLikeColumnValue.ToString(), filter.FilterCriteriaDetails.SearchPattern))
								{
									result.Add(entity);
								}
							}
						}
						break;
					
					case "NOT LIKE":
						object oNotLikeColumnValue = filter.FilterCriteriaDetails.ColumnValue;
						if (oNotLikeColumnValue is string)
						{
							foreach (T entity in this)
							{
								string propertyValue = (string) propertyDescriptor.GetValue(entity);
								// Null values are excluded here as well, so an item with no value
								// is in neither the LIKE nor the NOT LIKE result.
								if (propertyValue != null && !IsTextFound(propertyValue, oNotLikeColumnValue.ToString(), filter.FilterCriteriaDetails.SearchPattern))
								{
									result.Add(entity);
								}
							}
						}
						break;
					
					// IN and NOT IN are accepted but select nothing: the empty list comes back
					// without the items being read.
					case "IN":
						return result;
					
					case "NOT IN":
						return result;
				}
				return result;
			}
			else if (filter.FilterCriteriaDetails.IsTernaryOperator)
			{
				object oLowerLimit = filter.FilterCriteriaDetails.ColumnValue;
				object oUpperLimit = filter.FilterCriteriaDetails.UpperLimitColumnValue;
				// Only the lower limit's type is checked. It drives the comparison in IsBetween,
				// and the upper limit is cast to that same type there.
				if (!(oLowerLimit is string) && !(oLowerLimit is bool))
				{
					foreach (T entity in this)
					{
						object propertyValue = propertyDescriptor.GetValue(entity);
						if (IsBetween(propertyValue, oLowerLimit, oUpperLimit))
						{
							result.Add(entity);
						}
					}
				}
				return result;
			}
			// A filter that is neither binary nor ternary selects nothing.
			return result;
		}

		/// <summary>
		/// Gets PropertyDescriptor based on the property name
		/// </summary>
		/// <param name="property">Property name</param>
		/// <returns></returns>
		internal PropertyDescriptor GetPropertyDescriptor(string property)
		{
			Type type = null;

			// An empty name returns null without any reflection. The name must not be null, since
			// its Length is read.
			if (property.Length > 0)
			{
				Type listType = this.GetType();
				// A C# indexer makes Item the list's default member, and its getter returns T,
				// which gives the type whose properties are searched.
				MemberInfo[] members = listType.GetDefaultMembers();
				foreach (MemberInfo member in members)
				{
					if (member.MemberType == MemberTypes.Property)
					{
						type = ((PropertyInfo)member).GetGetMethod().ReturnType;
						break;
					}                
				}

				// The column name must equal a property name exactly, with case. If no property
				// matches, the result is null.
				PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(type);
				foreach (PropertyDescriptor propertyDescriptor in properties)
				{
					if (propertyDescriptor.Name == property)
					{
						return propertyDescriptor;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Returns true when the item value is above or after the filter value. The filter value's
		/// type selects a DateTime, int, double or byte comparison; any other type, such as long or
		/// decimal, gives false, so the &gt; filter then selects nothing. Example: a filter of 78
		/// against port ids 89, 12 and 89 gives true, false, true.
		/// </summary>
		private bool IsGreater(object propertyValue, object valueToCompare)
		{
			if (valueToCompare is DateTime)
			{
				return Convert.ToDateTime(propertyValue) > Convert.ToDateTime(valueToCompare);
			}
			if (valueToCompare is int)
			{
				return (int) propertyValue > (int) valueToCompare;
			}
			if (valueToCompare is double)
			{
				return (double) propertyValue > (double) valueToCompare;
			}
			if (valueToCompare is byte)
			{
				return (byte) propertyValue > (byte) valueToCompare;
			}
			return false;
		}

		/// <summary>
		/// This uses the same dispatch as IsGreater with &gt;=, so equal values pass: a filter of
		/// 789 on ship ids 123, 456 and 789 keeps only 789.
		/// </summary>
		private bool IsGreaterOrEqual(object propertyValue, object valueToCompare)
		{
			if (valueToCompare is DateTime)
			{
				return Convert.ToDateTime(propertyValue) >= Convert.ToDateTime(valueToCompare);
			}
			if (valueToCompare is int)
			{
				return (int) propertyValue >= (int) valueToCompare;
			}
			if (valueToCompare is double)
			{
				return (double) propertyValue >= (double) valueToCompare;
			}
			if (valueToCompare is byte)
			{
				return (byte) propertyValue >= (byte) valueToCompare;
			}
			return false;
		}

		/// <summary>
		/// This uses the same dispatch as IsGreater with &lt;, and unlisted types give false.
		/// </summary>
		private bool IsLesser(object propertyValue, object valueToCompare)
		{
			if (valueToCompare is DateTime)
			{
				return Convert.ToDateTime(propertyValue) < Convert.ToDateTime(valueToCompare);
			}
			if (valueToCompare is int)
			{
				return (int) propertyValue < (int) valueToCompare;
			}
			if (valueToCompare is double)
			{
				return (double) propertyValue < (double) valueToCompare;
			}
			if (valueToCompare is byte)
			{
				return (byte) propertyValue < (byte) valueToCompare;
			}
			return false;
		}

		/// <summary>
		/// This uses the same dispatch as IsGreater with &lt;=, and unlisted types give false.
		/// </summary>
		private bool IsLesserOrEqual(object propertyValue, object valueToCompare)
		{
			if (valueToCompare is DateTime)
			{
				return Convert.ToDateTime(propertyValue) <= Convert.ToDateTime(valueToCompare);
			}
			if (valueToCompare is int)
			{
				return (int) propertyValue <= (int) valueToCompare;
			}
			if (valueToCompare is double)
			{
				return (double) propertyValue <= (double) valueToCompare;
			}
			if (valueToCompare is byte)
			{
				return (byte) propertyValue <= (byte) valueToCompare;
			}
			return false;
		}

		/// <summary>
		/// Both bounds are inclusive, as SQL BETWEEN is: with limits 10 and 20, values 10 through
		/// 20 match.
		/// </summary>
		private bool IsBetween(object propertyValue, object lowerLimit, object upperLimit)
		{
			// The lower limit's type picks the comparison. A type outside the four listed gives
			// false, so the filter selects nothing.
			if (lowerLimit is DateTime)
			{
				return Convert.ToDateTime(propertyValue) >= Convert.ToDateTime(lowerLimit) && Convert.ToDateTime(propertyValue) <= Convert.ToDateTime(upperLimit);
			}
			if (lowerLimit is int)
			{
				return (int) propertyValue >= (int) lowerLimit && (int) propertyValue <= (int) upperLimit;
			}
			if (lowerLimit is double)
			{
				return (double) propertyValue >= (double) lowerLimit && (double) propertyValue <= (double) upperLimit;
			}
			if (lowerLimit is byte)
			{
				return (byte) propertyValue >= (byte) lowerLimit && (byte) propertyValue <= (byte) upperLimit;
			}
			return false;
		}

		/// <summary>
		/// Matching ignores case. None means the whole text equals the search text, After means it
		/// starts with it, Before means it ends with it, and BeforeAndAfter finds it anywhere.
		/// </summary>
		private bool IsTextFound(string propertyValue, string searchText, Filter.LikeSearchPattern searchPattern)
		{
			// A pattern not listed falls to false, so LIKE then keeps no items and NOT LIKE keeps
			// every non-null one.
			switch (searchPattern)
			{
				case Filter.LikeSearchPattern.BeforeAndAfter:
					// Select passes no null property value here, nor to StartsWith and EndsWith.
					return propertyValue.IndexOf(searchText, StringComparison.OrdinalIgnoreCase) > -1;

				case Filter.LikeSearchPattern.After:
					return propertyValue.StartsWith(searchText, StringComparison.OrdinalIgnoreCase);

				case Filter.LikeSearchPattern.Before:
					return propertyValue.EndsWith(searchText, StringComparison.OrdinalIgnoreCase);

				case Filter.LikeSearchPattern.None:
					return propertyValue.Equals(searchText, StringComparison.OrdinalIgnoreCase);

				default:
					return false;
			}
		}

	}
}
