/*
 * Checks the text a Filter produces in its two forms: ToString, which begins with "Where" for a
 * database query, and Expression, which has no keyword and is the form DataTable.Select reads. The
 * cases cover escaping of names and values, dates, DBNull, nesting of And, Or and Not, In and Like
 * lists, Between, numbers under a non-English culture, and equality. Several tests pass the
 * Expression to DataTable.Select to show that the DataSet engine accepts it and picks the expected
 * rows.
 */
using System;
using System.Data;
using NUnit.Framework;

namespace Shipping.Data.Test
{
	/// <summary>
	/// Tests for Filter: each factory's text for the database (ToString) and for a DataSet
	/// (Expression), and how the operators combine filters.
	/// </summary>
	[TestFixture]
	public class FilterTest
	{
		[Test]
		public void EqualTo_RendersForDatabaseAndDataSet()
		{
			// The column name contains a ']' and the value a quote, so one filter shows both kinds
			// of escape.
			Filter filter = Filter.EqualTo("Ship]Name", "O'Neil");
			// In the database form the ']' is doubled, as bracket quoting needs; in the DataSet
			// form below it is escaped with a backslash. The quote in the value is doubled in both
			// forms.
			Assert.AreEqual("Where [Ship]]Name]='O''Neil'", filter.ToString());
			Assert.AreEqual("[Ship\\]Name]='O''Neil'", filter.Expression);

			Filter date = Filter.EqualTo("PortLeavingDt", new DateTime(2020, 1, 2, 3, 4, 5));
			// The database receives the date as a quoted string with milliseconds and an English
			// month; a DataSet receives it between # marks, the DataColumn expression syntax for
			// dates.
			Assert.AreEqual("Where [PortLeavingDt]='02 Jan 2020 03:04:05.000'", date.ToString());
			Assert.AreEqual("[PortLeavingDt]=#02 Jan 2020 03:04:05.000#", date.Expression);
		}

		[Test]
		public void EqualTo_DBNullBecomesIsNull()
		{
			// A comparison with null never matches under "=", so equality with DBNull is written
			// as Is Null.
			Assert.AreEqual("[ShipId] Is Null", Filter.EqualTo("ShipId", DBNull.Value).Expression);
		}

		[Test]
		public void NotEqualTo_AlsoMatchesNull()
		{
			Filter filter = Filter.NotEqualTo("ShipId", 1);
			// In SQL a null never satisfies <>, so the added "Or Is Null" also matches rows with
			// no value; the criteria still report the plain operator.
			Assert.AreEqual("Where [ShipId]<>1 Or [ShipId] Is Null", filter.ToString());
			Assert.AreEqual("<>", filter.FilterCriteriaDetails.OperatorString);
		}

		[Test]
		public void AndOr_FlattenSameOperatorAndNestOther()
		{
			Filter a = Filter.EqualTo("A", 1);
			Filter b = Filter.EqualTo("B", 2);
			Filter c = Filter.EqualTo("C", 3);

			// Chained & joins into one flat And list, whatever the grouping, while an Or nested in
			// an And gets parentheses so its precedence is kept.
			Assert.AreEqual("[A]=1 And [B]=2 And [C]=3", (a & b & c).Expression);
			Assert.AreEqual("[A]=1 And [B]=2 And [C]=3", (a & (b & c)).Expression);
			Assert.AreEqual("[A]=1 And ([B]=2 Or [C]=3)", (a & (b | c)).Expression);
			// Empty adds nothing to a combination, and two empty filters render no text at all,
			// not even "Where".
			Assert.AreEqual("[A]=1", (Filter.Empty & a).Expression);
			Assert.AreEqual(string.Empty, (Filter.Empty | Filter.Empty).ToString());
			// A null operand on either side throws, rather than being read as an empty filter.
			Assert.Throws<ArgumentNullException>(delegate { Filter f = a & null; });
			Assert.Throws<ArgumentNullException>(delegate { Filter f = null | a; });
		}

		/// <summary>
		/// A child that renders empty is skipped, and no operator is written before the first
		/// condition that is written.
		/// </summary>
		[Test]
		public void AndOr_SkipEmptyFirstChild()
		{
			// !Filter.Empty renders empty, so it is the skipped first child here, and the text
			// goes straight from "Where" to [A]=1.
			Assert.AreEqual("Where [A]=1", (!Filter.Empty & Filter.EqualTo("A", 1)).ToString());
		}

		[Test]
		public void Not_WrapsOrStaysEmpty()
		{
			// The spacing inside NOT( ... ) and the trailing space are part of the expected text.
			Assert.AreEqual("NOT( [A]=1 ) ", (!Filter.EqualTo("A", 1)).Expression);
			Assert.AreEqual(string.Empty, (!Filter.Empty).ToString());
		}

		[Test]
		public void InAndNotIn_ListsAndEmptyLists()
		{
			// Numbers are listed bare and strings quoted with their quotes doubled, all joined by
			// ", ".
			Assert.AreEqual("[ShipId] In (1, 2, 3)", Filter.InList("ShipId", new int[] { 1, 2, 3 }).Expression);
			Assert.AreEqual("[Code] In ('A', 'O''N')", Filter.InList("Code", new string[] { "A", "O'N" }).Expression);
			Assert.AreEqual("[ShipId] Not In (1, 2)", Filter.NotInList("ShipId", new int[] { 1, 2 }).Expression);
			Assert.AreEqual("[Code] Not In ('A')", Filter.NotInList("Code", new string[] { "A" }).Expression);
			// An empty list or a blank string gives In the always-false 0=1, and Not In the
			// always-true 1=1, so no empty parentheses are ever written.
			Assert.AreEqual("0=1", Filter.InList("ShipId", new int[0]).Expression);
			Assert.AreEqual("0=1", Filter.InList("Code", " ").Expression);
			Assert.AreEqual("1=1", Filter.NotInList("Code", new string[0]).Expression);
			Assert.AreEqual("1=1", Filter.NotInList("Code", "").Expression);
		}

		[Test]
		public void InList_SubQuery()
		{
			Filter filter = Filter.InList("ShipId", "ShipId", "Voyage", Filter.EqualTo("PortId", 89));
			// The sub-query selects one column from another table, and the nested filter keeps its
			// own Where inside the parentheses.
			Assert.AreEqual("Where [ShipId] In (SELECT [ShipId] FROM [Voyage] Where [PortId]=89)", filter.ToString());
		}

		[Test]
		public void Like_EscapesBracketsAndWildcards()
		{
			// Each _, [, ] and % in the search text is put in brackets so Like reads it literally
			// ("a_b[1]%" becomes "a[_]b[[]1[]][%]"); BeforeAndAfter adds % at both ends, None adds
			// none, and After adds one at the end.
			Assert.AreEqual("[Name] Like '%a[_]b[[]1[]][%]%'", Filter.Like("Name", "a_b[1]%", Filter.LikeSearchPattern.BeforeAndAfter).Expression);
			Assert.AreEqual("[Name] Like 'x[]]'", Filter.Like("Name", "x]", Filter.LikeSearchPattern.None).Expression);
			Assert.AreEqual("[Name] Not Like 'ab%'", Filter.NotLike("Name", "ab", Filter.LikeSearchPattern.After).Expression);
		}

		[Test]
		public void Between_RendersBothLimits()
		{
			Filter filter = Filter.Between("ShipId", 123, 789);
			Assert.AreEqual("Where [ShipId] BETWEEN 123 AND 789", filter.ToString());
			// Between takes a column and two limits, so its criteria report a ternary operator.
			Assert.IsTrue(filter.FilterCriteriaDetails.IsTernaryOperator);
		}

		[Test]
		public void Between_DataSetExpressionSelectsBothLimits()
		{
			DataTable table = new DataTable();
			table.Columns.Add("Id", typeof(int));
			foreach (int id in new int[] { 10, 20, 30, 40, 50 })
			{
				table.Rows.Add(id);
			}

			// Between 20 and 40 keeps 20, 30 and 40; removing 30 with Not leaves 20 and 40,
			// showing that both limits are included in the DataSet form.
			DataRow[] rows = table.Select((Filter.Between("Id", 20, 40) & !Filter.EqualTo("Id", 30)).Expression);
			Assert.AreEqual(2, rows.Length);
			Assert.AreEqual(20, rows[0]["Id"]);
			Assert.AreEqual(40, rows[1]["Id"]);
		}

		/// <summary>
		/// A double or decimal is written as a plain invariant number, which the database and a
		/// DataTable of any culture both read the same.
		/// </summary>
		[Test, SetCulture("de-DE")]
		public void GreaterThan_FractionalNumberInAnyCulture()
		{
			// Under de-DE the decimal separator is a comma, so the expected 1.5 and 2.25 show that
			// numbers are written in invariant form.
			Assert.AreEqual("Where [Tons]>1.5", Filter.GreaterThan("Tons", 1.5).ToString());
			Assert.AreEqual("[Tons]<=2.25", Filter.LessThanOrEqualTo("Tons", 2.25m).Expression);

			DataTable table = new DataTable();
			table.Columns.Add("Tons", typeof(double));
			table.Rows.Add(1.2);
			table.Rows.Add(12.0);
			// Of 1.2 and 12.0, only 12.0 is above 1.5, so exactly one row matches.
			Assert.AreEqual(1, table.Select(Filter.GreaterThan("Tons", 1.5).Expression).Length);
		}

		[Test]
		public void Equality_ComparesRenderedText()
		{
			Filter left = Filter.EqualTo("A", 1) & Filter.EqualTo("B", 2);
			Filter right = Filter.EqualTo("A", 1) & Filter.EqualTo("B", 2);

			// Two filters built separately are equal and hash alike because their rendered text is
			// the same.
			Assert.IsTrue(left == right);
			Assert.IsTrue(left.Equals(right));
			Assert.AreEqual(left.GetHashCode(), right.GetHashCode());
			Assert.IsTrue(left != Filter.EqualTo("A", 1));
			// Comparing a filter with null gives false instead of throwing.
			Assert.IsFalse(left == null);
		}
	}
}
