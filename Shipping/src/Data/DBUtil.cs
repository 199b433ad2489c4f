using System;
using System.Collections;
using System.Data;
using System.Globalization;


namespace Shipping.Data
{
	/// <summary> Class to do nothing more than hold constants and routines associated with databases.
	/// </summary>

	public sealed class DBUtil
	{
		private DBUtil()
		{
		}

		public static bool IsNotNull(object val)
		{
			return !IsNull(val);
		}

		public static bool IsNull(object val)
		{
			// Treats both a CLR null and DBNull as null.
			return val == null || val == System.DBNull.Value; 
		}

		public static bool IsEmptyString(object val)
		{
			// Throws NullReferenceException for null. Only strings that are empty or whitespace
			// count as empty.
			if (val.GetType().Equals(typeof(String)))
			{
				if (((String)val).Trim() == String.Empty)
				{
					return true;
				}
			}
			return false;
		}

        /// <summary>
        /// Clones the table schema from an original table. Simply clones the table structure
        /// (including column definitions) but no data.
        /// </summary>
        /// <param name="originalTable"></param>
        /// <param name="newTableName"></param>
        /// <returns></returns>
        public static DataTable CloneTableSchema(DataTable originalTable, string newTableName)
        {
            DataTable newTable = new DataTable(newTableName);
            
            foreach (DataColumn oldCol in originalTable.Columns)
            {
                // Copies only the name and type; constraints, keys, defaults and AllowDBNull are
                // not copied.
                newTable.Columns.Add(oldCol.ColumnName, oldCol.DataType);
            }

            return newTable;
        }

        /// <summary>
        /// Trims the string value of a column in a data row.
        /// </summary>
        /// <param name="row"></param>
        /// <param name="columnName"></param>
		public static void TrimStringValue(DataRow row, string columnName)
		{
			if (row[columnName] is DBNull || ! (row[columnName] is string))
			{
				// Not strings or null, nothing to trim...
				return;
			}

			string trimmedValue = ((string)row[columnName]).Trim();
			// Writes back only when trimming changed the text, so rows that need no trim stay
			// Unchanged.
			if (trimmedValue != (string)row[columnName])
			{
				row[columnName] = trimmedValue;
			}
		}

		/// <summary>
		/// Simply truncates a string value at the specified length
		/// This is to ensure a string is safe to store in a database
		/// table where columns have specific length constraints
		/// </summary>
		/// <param name="value"></param>
		/// <param name="maxLenth"></param>
		/// <returns></returns>
		public static string TruncateStringValue(string value, int maxLenth)
		{
			// Gives back null unchanged. A negative maxLenth with a non-null value makes Substring
			// throw ArgumentOutOfRangeException.
			if (value == null || value.Length <= maxLenth)
			{
				return value;
			}
			return value.Substring(0, maxLenth);
		}

		/// <summary>
		/// Escapes all single quotation marks in a string to ensure that is safe
		/// to use in a SQL string literal
		/// </summary>
		/// <param name="parameterValue">The value to be escaped</param>
		/// <returns>Original value with single quotes escaped</returns>
		public static string EscapeStringLiteral(string parameterValue)
		{
		    if (IsNull(parameterValue)) return parameterValue;
			// Doubles each quote, e.g. O'Neil becomes O''Neil.
			return parameterValue.Replace("'", "''");
		}

		public static bool GetBooleanColumnValue(DataRow dataRow, DataColumn column)
		{
			return GetBooleanColumnValue(dataRow, column.ColumnName);
		}
        
		public static bool GetBooleanColumnValue(DataRow dataRow, string columnName)
		{
			object columnValue = dataRow[columnName];
			if (IsNull(columnValue)) return false;

			// A non-bool value in the column throws InvalidCastException; the cast unboxes and
			// does not convert.
			return (bool) columnValue;
		}

	    public static int GetIntColumnValue(DataRow dataRow, string columnName, int defaultValue)
        {
            object columnValue = dataRow[columnName];
            if (IsNull(columnValue)) return defaultValue;

            // The column must hold an Int32 exactly; a boxed long or decimal throws
            // InvalidCastException.
            return (int) columnValue;
	    }

        public static string GetStringColumnValue(DataRow dataRow, string columnName, string defaultValue)
        {
            object columnValue = dataRow[columnName];
            if (IsNull(columnValue)) return defaultValue;

            return (string)columnValue;
        }

        public static DateTime GetDateTimeColumnValue(DataRow dataRow, string columnName, DateTime defaultValue)
        {
            object columnValue = dataRow[columnName];
            if (IsNull(columnValue)) return defaultValue;

            return (DateTime)columnValue;
        }

        /// <summary>
        /// Gets the total. Used in reports for summing columns
        /// </summary>
        /// <param name="table">The table.</param>
        /// <param name="columnIndex">Index of the column.</param>
        /// <returns></returns>
        public static double GetTotalForColumn(DataTable table, int columnIndex)
        {
            double total = 0;
            foreach (DataRow row in table.Rows)
            {
                object value = row[columnIndex];

                if (value != null && value != DBNull.Value)
                {
                    try
                    {
                        // Parsing follows the current culture. If double.Parse fails, long.Parse
                        // is tried, and any exception from that leaves the method.
                        total += double.Parse(value.ToString());
                    }
                    catch (Exception)
                    {
                       total += long.Parse(value.ToString());
                    }
                }
            }
            return total;
        }

        /// <summary>
        /// Gets the total for column from data view. Used in reports for summing columns
        /// </summary>
        /// <param name="view">the data view eg table.DefaultView </param>
        /// <param name="columnIndex">Index of the column.</param>
        /// <returns></returns>
        public static double GetTotalForColumnFromDataView(DataView view, int columnIndex)
        {
            double total = 0;
            foreach (DataRowView row in view)
            {

                object value = row[columnIndex];

                if (value != null && value != DBNull.Value)
                {
                    try
                    {
                        // Works the same way as GetTotalForColumn, but only over rows that the
                        // view's filter shows.
                        total += double.Parse(value.ToString());
                    }
                    catch (Exception)
                    {
                        total += long.Parse(value.ToString());
                    }
                }
            }
            return total;
        }

		#region methods converted from Jakarta code

		public static bool ContainsDeletedRow(DataRow[] rows)
		{
			foreach (DataRow row in rows)
			{
				if (row.RowState.Equals(DataRowState.Deleted))
					return true;
			}
			return false;
		}

		public static string ConvertWhereClauseToExpression(string originalWhereClause)
		{
			string expression = originalWhereClause;
			string lowerCaseClause = originalWhereClause.ToLower(CultureInfo.InvariantCulture);
			// The search is case-insensitive, and the first "where" anywhere in the text is used,
			// even inside a word or literal. "WHERE a = 1" becomes "a = 1".
			int index = lowerCaseClause.IndexOf("where");
			// Strip out "Where"
			if (index != -1)
				expression = originalWhereClause.Substring(index + 5).Trim();
			return expression;
		}


		public static bool AreDataTableContentsEqual(DataTable t1, DataTable t2, string[] ignoreColumns)
		{
            // Two null tables count as equal; one null table counts as different.
            if (t1 == null && t2 == null) return true;
            if (t1 == null && t2 != null || t1 != null && t2 == null)
            {
                return false;
            }

			// Columns are matched by position, not name. Column names are not compared except when
			// checking the ignore list.
			if (t1.Rows.Count != t2.Rows.Count || t1.Columns.Count != t2.Columns.Count)
			{
				return false;
			}

			// Array of columns to compare at all.... these ones are ignored
			IList ignoredColumnNames = new ArrayList();
			if (ignoreColumns != null)
			{
				foreach (string column in ignoreColumns)
				{
					ignoredColumnNames.Add(column);
				}
			}

			// Now check all the content
			bool contentIsEqual = true; //default to equals up until a comparison says it isn't
			for (int columnCounter = 0; columnCounter < t1.Columns.Count; columnCounter++)
			{
				if (ignoredColumnNames.Contains(t1.Columns[columnCounter].ColumnName))
				{
					continue;
				}	
				for (int rowCounter = 0; rowCounter < t1.Rows.Count; rowCounter++)
				{
					object t1item = t1.Rows[rowCounter][columnCounter];
					object t2item = t2.Rows[rowCounter][columnCounter];

					// The comparison goes cell by cell; null and DBNull must match on both sides
					// before Equals runs.
					if ( (t1item == null && t2item == null) || (t1item == DBNull.Value && t2item == DBNull.Value))
					{
						continue;
					}
					if (t1item == null && t2item != null || t1item != null && t2item == null ||
						t1item == DBNull.Value && t2item != DBNull.Value || t1item != DBNull.Value && t2item == DBNull.Value)
					{
						contentIsEqual = false;
						break;						
					}

					// Object.Equals on boxed values needs the same type, so an int 1 and a long 1
					// are not equal.
					if(! t1item.Equals(t2item))
					{
						contentIsEqual = false;
						break;
					}
				}
				if (!contentIsEqual)
				{
					break;
				}
			}
			return contentIsEqual;
		}

        /// <summary>
        /// Formats the date for use in SQL as day, abbreviated month name, four-digit year and time.
        /// </summary>
        /// <param name="theDate">The date.</param>
        /// <returns></returns>
		public static string FormatDateForSql(DateTime theDate)
		{
            // Month names are the invariant culture's, so the text does not depend on the thread
            // culture.
            return theDate.ToString("d MMM yyyy HH:mm:ss", CultureInfo.InvariantCulture);
		}

        /// <summary>
        /// Formats the date in ISMIS sql format as day, abbreviated month name and four-digit year.
        /// </summary>
        /// <param name="theDate">The date.</param>
        /// <returns></returns>
		public static string FormatDateForIsmisSql(DateTime theDate)
		{
			return theDate.ToString("d MMM yyyy", CultureInfo.InvariantCulture);
		}

        /// <summary>
        /// Extracts the Strings from DataRows.
        /// Given an array of DataRows and a column name, we get the value of that column for each row 
        /// and return an array of these values
        /// used for lookups mostly
        /// </summary>
        /// <param name="selectedRows">The selected rows.</param>
        /// <param name="columnName">Name of the column.</param>
        /// <returns></returns>
        public static string[] ExtractStringsFromDataRows(DataRow[] selectedRows, string columnName)
        {
            string[] selectedCodesArray = new string[selectedRows.Length];
            for (int rowCounter = 0; rowCounter < selectedRows.Length; rowCounter++)
            {
                // A DBNull or non-string value throws InvalidCastException here. The DataView
                // overload below uses ToString and does not throw.
                selectedCodesArray[rowCounter] = (string) selectedRows[rowCounter][columnName];
            }
            return selectedCodesArray;
        }

        /// <summary>
        /// Extracts the Strings from DataRows.
        /// Given an array of DataRows and a column name, we get the value of that column for each row 
        /// and return an array of these values
        /// used for lookups mostly
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="columnName">Name of the column.</param>
        /// <returns></returns>
        public static string[] ExtractStringsFromDataRows(DataView view, string columnName)
        {
            string[] selectedCodesArray = new string[view.Count];
            int counter = 0;
            foreach (DataRowView row in view)
            {
                // DBNull turns into an empty string here through ToString.
                selectedCodesArray[counter++] = row.Row[columnName].ToString();
            }
            return selectedCodesArray;
        }
		#endregion
	}
}
