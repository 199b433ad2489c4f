/*
 * Exercises the static DataTable helpers of DBUtil against a three-row table that SetUp builds
 * anew for each test. Row 0 has every value set and a padded name, row 1 has no date, and row 2 is
 * null in every column. Each test calls the helpers and asserts what they return, including
 * defaults for null cells, filtered views and the inputs that make a helper throw. Because SetUp
 * ends with AcceptChanges, every test starts from Unchanged rows.
 */
using System;
using System.Data;
using NUnit.Framework;

namespace Shipping.Data.Test
{
	/// <summary>
	/// Tests for the DataTable helpers of DBUtil, over a small table of ships.
	/// </summary>
	[TestFixture]
	public class DBUtilTest
	{
		/// <summary>
		/// Rebuilt by SetUp before each test, so the trim in one test and the edits made to copies
		/// in another never reach the next test.
		/// </summary>
		private DataTable ships;

		[SetUp]
		public void SetUp()
		{
			ships = new DataTable("Ship");
			ships.Columns.Add("ShipId", typeof(int));
			ships.Columns.Add("ShipName", typeof(string));
			ships.Columns.Add("Tonnage", typeof(double));
			ships.Columns.Add("Active", typeof(bool));
			ships.Columns.Add("PortLeavingDt", typeof(DateTime));
			// The spaces around the name give TrimStringValue something to change; row 2 below is
			// the all-null row used for the default-value, sum and null-name cases.
			ships.Rows.Add(123, " Tamar ", 1.5, true, new DateTime(2020, 1, 2));
			ships.Rows.Add(456, "Tamara", 2.25, false, DBNull.Value);
			ships.Rows.Add(DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value);
			// Without this the rows would stay Added, and the trim test could not use RowState to
			// tell a written row from an untouched one.
			ships.AcceptChanges();
		}

		[Test]
		public void NullAndEmptyStringChecks()
		{
			Assert.IsTrue(DBUtil.IsNull(null));
			Assert.IsTrue(DBUtil.IsNull(DBNull.Value));
			Assert.IsTrue(DBUtil.IsNotNull(0));
			// Text of only whitespace counts as empty, while a non-string value such as 0 does
			// not.
			Assert.IsTrue(DBUtil.IsEmptyString(" \t"));
			Assert.IsFalse(DBUtil.IsEmptyString("a"));
			Assert.IsFalse(DBUtil.IsEmptyString(0));
		}

		[Test]
		public void CloneTableSchema_CopiesColumnsWithoutRows()
		{
			DataTable clone = DBUtil.CloneTableSchema(ships, "ShipCopy");

			Assert.AreEqual("ShipCopy", clone.TableName);
			Assert.AreEqual(0, clone.Rows.Count);
			Assert.AreEqual(ships.Columns.Count, clone.Columns.Count);
			// The column types carry over as well as the names: Tonnage is still a double.
			Assert.AreEqual(typeof(double), clone.Columns["Tonnage"].DataType);
		}

		/// <summary>
		/// Only a value that trimming changes is written back, so the other rows stay unchanged.
		/// </summary>
		[Test]
		public void TrimStringValue_WritesOnlyChangedText()
		{
			// Row 2 holds DBNull in ShipName, so the loop also requires TrimStringValue to pass
			// over a null cell without throwing.
			foreach (DataRow row in ships.Rows)
			{
				DBUtil.TrimStringValue(row, "ShipName");
			}

			Assert.AreEqual("Tamar", ships.Rows[0]["ShipName"]);
			Assert.AreEqual(DataRowState.Modified, ships.Rows[0].RowState);
			Assert.AreEqual(DataRowState.Unchanged, ships.Rows[1].RowState);
			Assert.AreEqual(DataRowState.Unchanged, ships.Rows[2].RowState);
		}

		[Test]
		public void TruncateAndEscapeStrings()
		{
			Assert.AreEqual("Tam", DBUtil.TruncateStringValue("Tamara", 3));
			// A maximum equal to the text's length returns the whole text, and a null input comes
			// back as null.
			Assert.AreEqual("Tamara", DBUtil.TruncateStringValue("Tamara", 6));
			Assert.IsNull(DBUtil.TruncateStringValue(null, 3));
			// Each single quote is doubled, as a SQL string literal needs: two quotes in, four
			// out.
			Assert.AreEqual("O''Neil''s", DBUtil.EscapeStringLiteral("O'Neil's"));
			Assert.IsNull(DBUtil.EscapeStringLiteral(null));
		}

		/// <summary>
		/// The date goes into SQL text, so its month name stays English whatever the thread's
		/// culture.
		/// </summary>
		[Test, SetCulture("de-DE")]
		public void FormatDateForSql_EnglishMonthInAnyCulture()
		{
			DateTime date = new DateTime(2020, 3, 2, 13, 4, 5);
			// The long form keeps a 24-hour time to the second (13:04:05) and writes the day
			// without a leading zero; the second form is the same date with no time.
			Assert.AreEqual("2 Mar 2020 13:04:05", DBUtil.FormatDateForSql(date));
			Assert.AreEqual("2 Mar 2020", DBUtil.FormatDateForIsmisSql(date));
		}

		[Test]
		public void TypedColumnGetters_GiveDefaultsForNull()
		{
			DataRow full = ships.Rows[0];
			DataRow empty = ships.Rows[2];
			DateTime defaultDate = new DateTime(1999, 12, 31);

			Assert.AreEqual(123, DBUtil.GetIntColumnValue(full, "ShipId", -1));
			// Row 2 is null in every column, so each getter returns the default it was given: -1
			// here, then "none" and defaultDate below.
			Assert.AreEqual(-1, DBUtil.GetIntColumnValue(empty, "ShipId", -1));
			// The string getter does not trim: the padded name comes back exactly as stored.
			Assert.AreEqual(" Tamar ", DBUtil.GetStringColumnValue(full, "ShipName", "none"));
			Assert.AreEqual("none", DBUtil.GetStringColumnValue(empty, "ShipName", "none"));
			// The Boolean getter takes a DataColumn or a column name, and reads a null cell as
			// false.
			Assert.IsTrue(DBUtil.GetBooleanColumnValue(full, ships.Columns["Active"]));
			Assert.IsFalse(DBUtil.GetBooleanColumnValue(empty, "Active"));
			Assert.AreEqual(new DateTime(2020, 1, 2), DBUtil.GetDateTimeColumnValue(full, "PortLeavingDt", defaultDate));
			Assert.AreEqual(defaultDate, DBUtil.GetDateTimeColumnValue(empty, "PortLeavingDt", defaultDate));
			// Tonnage holds a double, and the int getter throws rather than converting it.
			Assert.Throws<InvalidCastException>(delegate { DBUtil.GetIntColumnValue(full, "Tonnage", 0); });
		}

		/// <summary>
		/// Null cells are left out of the sum, and the DataView twin sums only the rows its filter
		/// shows.
		/// </summary>
		[Test]
		public void GetTotalForColumn_TableAndView()
		{
			// Column index 2 is Tonnage: 1.5 + 2.25 = 3.75, and row 2's null adds nothing.
			Assert.AreEqual(3.75, DBUtil.GetTotalForColumn(ships, 2));

			// Only ShipId 456 passes the filter; 123 fails it, and the null ShipId of row 2 does
			// not satisfy the comparison, so the view sum is 2.25.
			DataView view = new DataView(ships, "ShipId > 200", null, DataViewRowState.CurrentRows);
			Assert.AreEqual(2.25, DBUtil.GetTotalForColumnFromDataView(view, 2));
		}

		[Test]
		public void ConvertWhereClauseToExpression_StripsFirstWhere()
		{
			Assert.AreEqual("[ShipId]=1", DBUtil.ConvertWhereClauseToExpression("WHERE [ShipId]=1"));
			Assert.AreEqual("[ShipId]=1", DBUtil.ConvertWhereClauseToExpression("[ShipId]=1"));
			// A Filter's ToString begins with "Where" and its Expression has no keyword, so
			// removing the keyword, in either letter case, must give the Expression exactly.
			Assert.AreEqual(Filter.EqualTo("ShipId", 1).Expression, DBUtil.ConvertWhereClauseToExpression(Filter.EqualTo("ShipId", 1).ToString()));
		}

		[Test]
		public void AreDataTableContentsEqual_IgnoresListedColumns()
		{
			// A copy holds equal values, so every difference found below comes from an edit made
			// to other.
			DataTable other = ships.Copy();
			other.Rows[1]["ShipName"] = "Changed";

			Assert.IsTrue(DBUtil.AreDataTableContentsEqual(ships, ships.Copy(), null));
			Assert.IsFalse(DBUtil.AreDataTableContentsEqual(ships, other, null));
			Assert.IsTrue(DBUtil.AreDataTableContentsEqual(ships, other, new string[] { "ShipName" }));

			// Row 2's Tonnage was null, so this checks that a null against a value also counts as
			// a difference.
			other.Rows[2]["Tonnage"] = 1.0;
			Assert.IsFalse(DBUtil.AreDataTableContentsEqual(ships, other, new string[] { "ShipName" }));

			other.Rows.RemoveAt(0);
			// After the removal, other has two rows against three, and tables with different row
			// counts are unequal.
			Assert.IsFalse(DBUtil.AreDataTableContentsEqual(ships, other, new string[] { "ShipName" }));
			// Two null tables count as equal; a null against a real table does not.
			Assert.IsTrue(DBUtil.AreDataTableContentsEqual(null, null, null));
			Assert.IsFalse(DBUtil.AreDataTableContentsEqual(ships, null, null));
		}

		[Test]
		public void ExtractStringsFromDataRows_RowsAndView()
		{
			// Sorting on ShipId gives the names in the order 123, 456.
			DataRow[] named = ships.Select("ShipName IS NOT NULL", "ShipId");
			Assert.AreEqual(new string[] { " Tamar ", "Tamara" }, DBUtil.ExtractStringsFromDataRows(named, "ShipName"));

			DataView view = new DataView(ships, "ShipId IS NULL OR ShipId > 200", "ShipId", DataViewRowState.CurrentRows);
			// The null ShipId of row 2 sorts first in the view, and its null name comes back as an
			// empty string.
			Assert.AreEqual(new string[] { "", "Tamara" }, DBUtil.ExtractStringsFromDataRows(view, "ShipName"));

			// Given as a DataRow array, the same null name throws instead, so the view and array
			// overloads treat a null cell differently.
			Assert.Throws<InvalidCastException>(delegate { DBUtil.ExtractStringsFromDataRows(new DataRow[] { ships.Rows[2] }, "ShipName"); });
		}
	}
}
