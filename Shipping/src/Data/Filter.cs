/*
 * Builds SQL-style WHERE conditions as a tree of nodes and renders that tree in one of two forms:
 * a database SQL fragment or a DataSet filter expression. Static factory methods create
 * single-column leaf conditions. The &, | and ! operators join Filters into LogicalNode and
 * NotNode trees, and they copy nodes so that operands keep their own trees. Every node renders
 * itself through GetExpression(bool), where the flag selects DataSet escaping, #date# literals and
 * an expanded BETWEEN over the database form. Single-column factories also attach a FilterDetails
 * record of operator, column and values for reporting.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Text;
using System.Globalization;

namespace Shipping.Data
{
	/// <summary>
	/// Holds one condition tree in _topNode. Rendering, the equality operators and hashing all work
	/// on the text that tree produces, not on its shape.
	/// </summary>
	[Serializable]
	public class Filter
	{
		#region Major structure
		#region Operator overloading
		/// <summary>
		/// Joins both trees under an AND LogicalNode through Combine. The result carries no
		/// FilterDetails, because only the two-argument constructor sets them. Example:
		/// EqualTo("A",1) &amp; EqualTo("B",2) renders "[A]=1 And [B]=2".
		/// </summary>
		public static Filter operator & (Filter left, Filter right)
		{
			if (Object.ReferenceEquals(left,null))
			{
				throw new ArgumentNullException("left", "neither Filter operand should be null");
			}
			if (Object.ReferenceEquals(right,null))
			{
				throw new ArgumentNullException("right", "neither Filter operand should be null");
			}
			return new Filter(Combine(LogicalOperator.AND, left._topNode, right._topNode));
		}

		/// <summary>
		/// Joins with OR in the same way. If the left operand has FilterDetails, they are copied
		/// onto the result, so a single-column filter ORed with extra alternatives (as NotEqualTo
		/// does) still reports its operator, column and value. The right operand's details are
		/// dropped.
		/// </summary>
		public static Filter operator | (Filter left, Filter right)
		{
			if (Object.ReferenceEquals(left,null))
			{
				throw new ArgumentNullException("left", "neither Filter operand should be null");
			}
			if (Object.ReferenceEquals(right,null))
			{
				throw new ArgumentNullException("right", "neither Filter operand should be null");
			}
			//create combined filter
			Filter filter;
			//If the left filter has details (i.e. Just one column condition correct format for reporting)
			//then add these details to the final filter
			if (left._filterDetails != null)
				filter = new Filter(Combine(LogicalOperator.OR, left._topNode, right._topNode),left._filterDetails);
			else
				filter = new Filter(Combine(LogicalOperator.OR, left._topNode, right._topNode));
			
			return filter;

		}

		public static bool operator == (Filter left, Filter right)
		{
			// Check for reference equality.
			if (Object.ReferenceEquals(left,right)) return true;

			// Check both operands for null.
			if (Object.ReferenceEquals(left,null) || Object.ReferenceEquals(right,null))
				return false;
			
			// Compares the DataSet-format text, so a & b and b & a are unequal: children render in
			// the order they were combined.
			return left.Expression == right.Expression;
		}

		public static bool operator != (Filter left, Filter right) 
		{
			return !(left == right);
		}
		
		/// <summary>
		/// Wraps the operand's tree, uncopied, in a NotNode, and attaches no FilterDetails.
		/// Negating Empty still renders an empty string, because NotNode passes an empty inner
		/// expression through.
		/// </summary>
		public static Filter operator ! (Filter operand)
		{
			return new Filter(new NotNode(operand._topNode));
		}
		#endregion Operator overloading

		/// <summary>
		/// Shared instance whose EmptyNode renders as an empty string. Combining it with &amp; or |
		/// returns a copy of the other side's tree, so Empty can serve as the starting value when
		/// conditions are added one by one.
		/// </summary>
		private static readonly Filter empty = new Filter(new EmptyNode());
		public static Filter Empty {
			get { return empty; }
		}

		/// <summary>
		/// Renders "1=1" in both formats. Unlike Empty, it does take part in combinations:
		/// AlwaysTrue &amp; f renders "1=1 And ..." followed by f.
		/// </summary>
		private static readonly Filter alwaysTrue = new Filter(new AlwaysTrueNode());
		public static Filter AlwaysTrue {
			get { return alwaysTrue; }
		}
	
		/// <summary>
		/// Renders "0=1". InList produces the same node for an empty list.
		/// </summary>
		private static readonly Filter alwaysFalse = new Filter(new AlwaysFalseNode());
		public static Filter AlwaysFalse {
			get { return alwaysFalse; }
		}

		/// <summary>
		/// Used by the single-column factories, and by operator | when the left side has details,
		/// to store a FilterDetails alongside the tree.
		/// </summary>
		private Filter(ConditionNode condition, FilterDetails details)
		{
			_topNode = condition;
			_filterDetails = details;
		}

		/// <summary>
		/// Instances should be constructed by using the static factory methods.
		/// </summary>
		private Filter(ConditionNode condition) 
		{
			// _filterDetails stays null here, so combined, negated, list-text, subquery,
			// column-to-column, substring and null-check filters report no details.
			_topNode = condition;
		}

		/// <summary>
		/// Non-null only when a factory passed a FilterDetails or operator | carried the left
		/// operand's. Readers must handle null.
		/// </summary>
		public FilterDetails FilterCriteriaDetails
		{
			get { return _filterDetails;}
		}

		#endregion Major structure

		#region Factory methods
		/// <summary>
		/// A DBNull value turns the condition into "[Col] Is Null" rather than a comparison, yet
		/// the details still record "=" and the DBNull value.
		/// </summary>
		public static Filter EqualTo(string columnName, object equalToValue) 
		{
			return new Filter(CreateEqualToCondition(columnName, equalToValue),
				              new FilterDetails("=", columnName, equalToValue)); 
		}

		/// <summary>
		/// Example: ("Code", "O'Brien") renders "[Code]='O''Brien'" through ValueNode's quote
		/// doubling, and ("Qty", 5) renders "[Qty]=5" unquoted.
		/// </summary>
		private static ConditionNode CreateEqualToCondition(string columnName, object equalToValue) 
		{
			if (equalToValue is DBNull)
			{
				return CreateIsNullCondition(columnName);
			}
			return new BinaryOperatorNode(new ColumnNameNode(columnName), new ValueNode(equalToValue), "=");
		}
		
		/// <summary>
		/// ORs in an Is Null test so rows whose column is null also match, since a SQL &lt;&gt;
		/// comparison against null is not true. Example: NotEqualTo("Status","X") renders
		/// "[Status]&lt;&gt;'X' Or [Status] Is Null", and it keeps the "&lt;&gt;" details through
		/// operator |.
		/// </summary>
		public static Filter NotEqualTo(string columnName, object notEqualToValue) 
		{
			Filter f = new Filter(CreateNotEqualToCondition(columnName, notEqualToValue),
				new FilterDetails("<>", columnName, notEqualToValue));
			return f | IsNull(columnName);
		}
		
		private static ConditionNode CreateNotEqualToCondition(string columnName, object notEqualToValue) 
		{
			return new BinaryOperatorNode(new ColumnNameNode(columnName), new ValueNode(notEqualToValue), "<>");
		}
		
		public static Filter GreaterThan(string columnName, object greaterThanValue) 
		{
			return new Filter(CreateGreaterThanCondition(columnName, greaterThanValue),
				new FilterDetails(">", columnName, greaterThanValue));		
		}		

		private static ConditionNode CreateGreaterThanCondition(string columnName, object greaterThanValue) 
		{
			return new BinaryOperatorNode(new ColumnNameNode(columnName), new ValueNode(greaterThanValue), ">");
		}		

		public static Filter GreaterThanOrEqualTo(string columnName, object greaterThanOrEqualToValue) 
		{
			return new Filter(CreateGreaterThanOrEqualToCondition(columnName, greaterThanOrEqualToValue),
				new FilterDetails(">=", columnName, greaterThanOrEqualToValue));
		}				

		private static ConditionNode CreateGreaterThanOrEqualToCondition(string columnName, object greaterThanOrEqualToValue) 
		{
			return new BinaryOperatorNode(new ColumnNameNode(columnName), new ValueNode(greaterThanOrEqualToValue), ">=");
		}				

		public static Filter LessThan(string columnName, object lessThanValue) 
		{
			return new Filter(CreateLessThanCondition(columnName, lessThanValue),
				new FilterDetails("<", columnName, lessThanValue));
		}

		private static ConditionNode CreateLessThanCondition(string columnName, object lessThanValue) 
		{
			return new BinaryOperatorNode(new ColumnNameNode(columnName), new ValueNode(lessThanValue), "<");
		}

		public static Filter LessThanOrEqualTo(string columnName, object lessThanOrEqualToValue) 
		{
			return new Filter(CreateLessThanOrEqualToCondition(columnName, lessThanOrEqualToValue),
				new FilterDetails("<=", columnName, lessThanOrEqualToValue));
		}

		private static ConditionNode CreateLessThanOrEqualToCondition(string columnName, object lessThanOrEqualToValue) 
		{
			return new BinaryOperatorNode(new ColumnNameNode(columnName), new ValueNode(lessThanOrEqualToValue), "<=");
		}

		/// <summary>
		/// Compares two columns, giving "[A]&lt;[B]". No FilterDetails are attached.
		/// </summary>
		public static Filter LessThanColumName(string columnNameToCompare, string lessThanColumnName) 
		{
			return new Filter(CreateColumn1LessThanColumn2Condition(columnNameToCompare, lessThanColumnName));
		}

		private static ConditionNode CreateColumn1LessThanColumn2Condition(string columnNameToCompare, string lessThanColumnName) 
		{
			return new BinaryOperatorNode(new ColumnNameNode(columnNameToCompare), new ColumnNameNode(lessThanColumnName), "<");
		}

		/// <summary>
		/// Passing two object limits selects the FilterDetails constructor that sets
		/// IsTernaryOperator and stores the upper limit in UpperLimitColumnValue.
		/// </summary>
		public static Filter Between(string columnName, object lowerLimit, object upperLimit) 
		{
			return new Filter(CreateBetweenCondition(columnName, lowerLimit, upperLimit),
				new FilterDetails("BETWEEN", columnName, lowerLimit, upperLimit));
		}

		private static ConditionNode CreateBetweenCondition(string columnName, object lowerLimit, object upperLimit) 
		{
			// Renders as [Col] BETWEEN lower AND upper for the database, and as ([Col]>=lower And
			// [Col]<=upper) for a DataSet. Both limits are inclusive, as SQL BETWEEN is.
			return new TernaryOperatorNode(new ColumnNameNode(columnName), new ValueNode(lowerLimit), new ValueNode(upperLimit), " BETWEEN ");
		}

		/// <summary>
		/// likeValue is matched literally, because its %, _ and bracket characters are escaped;
		/// only the chosen pattern adds % wildcards. The details record the raw likeValue, not the
		/// escaped pattern.
		/// </summary>
		public static Filter Like(string columnName, string likeValue, LikeSearchPattern likeSearchPattern)
		{
			return new Filter(CreateLikeCondition(columnName, likeValue, likeSearchPattern),
				new FilterDetails("LIKE", columnName, likeValue, likeSearchPattern));
			
		}

		private static ConditionNode CreateLikeCondition(string columnName, string likeValue, LikeSearchPattern likeSearchPattern)
		{
			return new BinaryOperatorNode(new ColumnNameNode(columnName),
				new ValueNode(CreateLikeSearchPatternString(likeValue, likeSearchPattern)), " Like ");
		}

		/// <summary>
		/// Brackets are escaped before % and _; otherwise the brackets added around % and _ would
		/// themselves be escaped again. Example: "50%_[x" becomes "50[%][_][[]x", and with After it
		/// renders as '50[%][_][[]x%'.
		/// </summary>
		private static string CreateLikeSearchPatternString(string likeValue, LikeSearchPattern likeSearchPattern)
		{
			string enclosedValue = EscapeBrackets(likeValue);
			enclosedValue = enclosedValue.Replace("%", "[%]");
			enclosedValue = enclosedValue.Replace("_", "[_]");
			switch (likeSearchPattern)
			{
				case LikeSearchPattern.None:
					return enclosedValue;
				case LikeSearchPattern.Before:
					return "%" + enclosedValue;
				case LikeSearchPattern.After:
					return enclosedValue + "%";
				case LikeSearchPattern.BeforeAndAfter:
					return "%" + enclosedValue + "%";
				default:
					// Only the four named members are handled. Any other integer cast to
					// LikeSearchPattern throws InvalidEnumArgumentException.
					throw new InvalidEnumArgumentException("Like Search Pattern Argument", (int)likeSearchPattern, typeof(LikeSearchPattern));
			}
		}

		/// <summary>
		/// Finds each [ and ] with IndexOfAny, copies the text between matches and wraps each match
		/// in its own brackets, so "a]b" becomes "a[]]b". start marks the first uncopied character,
		/// and whatever follows the last match is copied after the loop.
		/// </summary>
		private static string EscapeBrackets(string likeValue)
		{
			StringBuilder escapedLikeValue = new StringBuilder();				

			int start = 0;
			int i = 0;
			
			char[] specialChars = new char[] {'[', ']'};
			i = likeValue.IndexOfAny(specialChars, i);

			while(i > -1) 
			{
				escapedLikeValue.Append(likeValue.Substring(start, i - start));
				escapedLikeValue.Append("[" + likeValue.Substring(i, 1) + "]");

				start = i + 1;
				i = likeValue.IndexOfAny(specialChars, i + 1);
			} 
			
			if (start < likeValue.Length) 
			{
				escapedLikeValue.Append(likeValue.Substring(start));
			}

			return escapedLikeValue.ToString();
		}

		/// <summary>
		/// Follows the same escaping and pattern rules as Like, with " Not Like " as the operator.
		/// </summary>
		public static Filter NotLike(string columnName, string likeValue, LikeSearchPattern likeSearchPattern)
		{
			return new Filter(CreateNotLikeCondition(columnName, likeValue, likeSearchPattern),
				new FilterDetails("NOT LIKE", columnName, likeValue, likeSearchPattern));
		}

		private static ConditionNode CreateNotLikeCondition(string columnName, string likeValue, LikeSearchPattern likeSearchPattern)
		{
			return new BinaryOperatorNode(new ColumnNameNode(columnName),
				new ValueNode(CreateLikeSearchPatternString(likeValue, likeSearchPattern)), " Not Like ");
		}

		/// <summary>
		/// The substring is placed between % signs as given, without the escaping Like applies, so
		/// any % or _ in it keeps its LIKE meaning. No FilterDetails are attached.
		/// </summary>
		public static Filter ContainsString(string columnName, string subString)
		{
			return new Filter(CreateContainsStringCondition(subString, columnName));
		}

		private static ConditionNode CreateContainsStringCondition(string subString, string columnName)
		{
			string likeValue = string.Format(@"%{0}%", subString);
			return new BinaryOperatorNode(new ColumnNameNode(columnName), new ValueNode(likeValue), " Like ");
		}

		/// <summary>
		/// listText goes inside the parentheses verbatim, so it must already be a formatted list
		/// such as "1, 2" or "'A', 'B'". No FilterDetails are attached.
		/// </summary>
		public static Filter NotInList(string columnName, string listText)
		{
			return new Filter(CreateNotInListCondition(columnName, listText));
		}

		/// <summary>
		/// The ints are boxed into an object[], so ListValues has the same shape for int and string
		/// lists.
		/// </summary>
		public static Filter NotInList(string columnName, int[] sequences)
		{
			return new Filter(CreateNotInListCondition(columnName, sequences),
				new FilterDetails("NOT IN", columnName, Array.ConvertAll(sequences, sequence => (object) sequence)));
		}

		public static Filter NotInList(string columnName, string[] codes)
		{
			return new Filter(CreateNotInListCondition(columnName, codes),
				new FilterDetails("NOT IN", columnName, codes));
		}


		private static ConditionNode CreateNotInListCondition(string columnName, string listText)
		{
			// Blank or whitespace-only text means nothing is excluded, so the condition renders
			// "1=1" instead of an empty "Not In ()".
			if (listText.Trim() == string.Empty)
			{
				return new AlwaysTrueNode();
			}
			return new BinaryOperatorNode(new ColumnNameNode(columnName), new ListNode(listText), " Not In ");
		}

		/// <summary>
		/// Example: {3, 7} joins to "3, 7" and renders "[Col] Not In (3, 7)". An empty array
		/// returns "1=1" before any text is built.
		/// </summary>
		private static ConditionNode CreateNotInListCondition(string columnName,
			int[] sequences)
		{
			if (sequences.Length == 0)
			{
				return new AlwaysTrueNode();
			}
			StringBuilder commaSeparatedSequences = new StringBuilder();
			for (int i = 0; i < sequences.Length; i++)
			{
				if (i > 0)
				{
					commaSeparatedSequences.Append(", ");
				}
				commaSeparatedSequences.Append(sequences[i].ToString());
			}
			return CreateNotInListCondition(columnName, commaSeparatedSequences.ToString());
		}

		/// <summary>
		/// Each code is passed through DBUtil.EscapeStringLiteral and then wrapped in single
		/// quotes. The joined text goes to the string overload, which adds the parentheses.
		/// </summary>
		private static ConditionNode CreateNotInListCondition(string columnName,
			string[] codes)
		{
			if (codes.Length == 0)
			{
				return new AlwaysTrueNode();
			}
			StringBuilder commaSeparatedCodes = new StringBuilder();
			for (int i = 0; i < codes.Length; i++)
			{
				if (i > 0)
				{
					commaSeparatedCodes.Append(", ");
				}
				commaSeparatedCodes.Append(string.Format("'{0}'", DBUtil.EscapeStringLiteral(codes[i])));
			}
			return CreateNotInListCondition(columnName, commaSeparatedCodes.ToString());
		}

		/// <summary>
		/// As with NotInList, the text form passes listText through unchanged and attaches no
		/// details.
		/// </summary>
		public static Filter InList(string columnName, string listText)
		{
			return new Filter(CreateInListCondition(columnName, listText));
		}

		public static Filter InList(string columnName, int[] sequences)
		{
			return new Filter(CreateInListCondition(columnName, sequences),
				new FilterDetails("In", columnName, Array.ConvertAll(sequences, sequence => (object) sequence)));
		}

		public static Filter InList(string columnName, string[] codes)
		{
			return new Filter(CreateInListCondition(columnName, codes),
				new FilterDetails("In", columnName, codes));
		}

		private static ConditionNode CreateInListCondition(string columnName, string listText)
		{
			// An empty list can match no row, so the condition renders "0=1" instead of an empty
			// "In ()".
			if (listText.Trim() == string.Empty)
			{
				return new AlwaysFalseNode();
			}
			return new BinaryOperatorNode(new ColumnNameNode(columnName), new ListNode(listText), " In ");
		}

		/// <summary>
		/// Example: {3, 7} renders "[Col] In (3, 7)". The joined text is passed to the string
		/// overload, which applies the blank check once more.
		/// </summary>
		private static ConditionNode CreateInListCondition(string columnName,
			int[] sequences)
		{
			if (sequences.Length == 0)
			{
				return new AlwaysFalseNode();
			}
			StringBuilder commaSeparatedSequences = new StringBuilder();
			for (int i = 0; i < sequences.Length; i++)
			{
				if (i > 0)
				{
					commaSeparatedSequences.Append(", ");
				}
				commaSeparatedSequences.Append(sequences[i].ToString());
			}
			return CreateInListCondition(columnName, commaSeparatedSequences.ToString());
		}

		private static ConditionNode CreateInListCondition(string columnName,
			string[] codes)
		{
			if (codes.Length == 0)
			{
				return new AlwaysFalseNode();
			}
			StringBuilder commaSeparatedCodes = new StringBuilder();
			for (int i = 0; i < codes.Length; i++)
			{
				if (i > 0)
				{
					commaSeparatedCodes.Append(", ");
				}
				commaSeparatedCodes.Append(string.Format("'{0}'", DBUtil.EscapeStringLiteral(codes[i])));
			}
			return CreateInListCondition(columnName, commaSeparatedCodes.ToString());
		}

		/// <summary>
		/// Produces "[Col] In (SELECT [Fk] FROM [Table] Where ...)". The inner filter's ToString
		/// supplies the Where clause, or nothing if the inner filter is empty. No FilterDetails are
		/// attached.
		/// </summary>
		public static Filter InList(string columnName, string foreignKeyColumnName, string tableName, Filter filter)
		{
			return new Filter(CreateInListCondition(columnName, foreignKeyColumnName, tableName, filter));
		}

		private static ConditionNode CreateInListCondition(string columnName,
			string foreignKeyColumnName, string tableName, Filter filter)
		{
			return new BinaryOperatorNode(new ColumnNameNode(columnName),
				new SubQueryNode(foreignKeyColumnName, tableName, filter),
				" In ");
		}

		/// <summary>
		/// The prefix gets a trailing % without escaping; for example, "AB" renders "[Col] Like
		/// 'AB%'".
		/// </summary>
		public static Filter StartsWithString(string columnName, string prefix)
		{
			return new Filter(CreateStartsWithStringCondition(prefix, columnName));
		}

		private static ConditionNode CreateStartsWithStringCondition(string prefix, string columnName)
		{
			string likeValue = string.Format(@"{0}%", prefix);
			return new BinaryOperatorNode(new ColumnNameNode(columnName), new ValueNode(likeValue), " Like ");
		}

		/// <summary>
		/// Matches csvValue as one whole entry of a comma-separated column value: the entire value,
		/// the first entry, the last entry or a middle entry.
		/// </summary>
		public static Filter ContainsStringWithinCommaSeparatedValues(string columnName, string csvValue)
		{
			return new Filter(CreateContainsStringWithinCommaSeparatedValuesCondition(columnName, csvValue));
		}

		private static ConditionNode CreateContainsStringWithinCommaSeparatedValuesCondition(
			string columnName, string csvValue)
		{			
			// Builds four alternatives: equal to "v", Like "v,%", Like "%,v" and Like "%,v,%".
			// Each | finds an OR node on its left, so Combine flattens them into one OR node with
			// four children. Example: for "B" against "A,B,C", only "%,B,%" matches.
			Filter f = EqualTo(columnName, csvValue) |
				Like(columnName, csvValue + ",", LikeSearchPattern.After) |
				Like(columnName, "," + csvValue, LikeSearchPattern.Before) |
				Like(columnName, "," + csvValue + ",", LikeSearchPattern.BeforeAndAfter);
			
			// Only the tree is kept; the FilterDetails that | carried over from EqualTo are
			// discarded with the temporary Filter.
			return f._topNode;
		}

		/// <summary>
		/// Renders "[Col] Is Not Null" in either format. No FilterDetails are attached.
		/// </summary>
		public static Filter IsNotNull(string columnName)
		{
			return new Filter(CreateIsNotNullCondition(columnName));
		}

		private static ConditionNode CreateIsNotNullCondition(string columnName)
		{
			return new NotNullCheckingNode(new ColumnNameNode(columnName));
		}

		/// <summary>
		/// Renders "[Col] Is Null" in either format. This is also the node EqualTo uses for DBNull.
		/// </summary>
		public static Filter IsNull(string columnName)
		{
			return new Filter(CreateIsNullCondition(columnName));
		}

		private static ConditionNode CreateIsNullCondition(string columnName)
		{
			return new NullCheckingNode(new ColumnNameNode(columnName));
		}
		#endregion
		

		/// <summary>
		/// Uses the database format and prefixes "Where " only when the tree renders something, so
		/// Empty gives "". SubQueryNode appends this result directly after its FROM clause.
		/// </summary>
		public override string ToString()
		{
			string expr=_topNode.GetExpression(false);
			if(expr!=string.Empty){
				return "Where " +expr;
			}else{
				return string.Empty;
			}
		}

		/// <summary>
		/// Gets the filter expression in a format suitable for a dataset filter
		/// </summary>
		public string Expression
		{
			// Column names are bracketed here too, but with DataSet escaping, #date# literals and
			// BETWEEN expanded into two comparisons.
			get
			{
				return GetExpression(true);
			}
		}

		/// <summary>
		/// Gets the filter epression, suitable for passing to the database as a filter expression.  
		/// </summary>
		public string ExpressionWithDelimiters
		{
			// Database form: ]] escaping in names, single-quoted dates and native BETWEEN.
			get
			{
				return GetExpression(false);
			}
		}
		/// <summary>
		/// Shared entry point for both properties and for Equals and GetHashCode. It asks the root
		/// node to render itself.
		/// </summary>
		internal string GetExpression(bool dataSetFormat)
		{
			return _topNode.GetExpression(dataSetFormat);
		}

		/// <summary>
		/// Encloses a column or table name in brackets, escaping any closing bracket
		/// in the way the dataset filter or the database expects.
		/// </summary>
		private static string DelimitName(string name, bool dataSetFormat)
		{
			// A null name renders as "[]". In DataSet form, backslashes are doubled before ] is
			// escaped, so the backslash added for ] is not doubled. Example: "a]b" gives "[a\]b]"
			// for a DataSet and "[a]]b]" for the database.
			string text = name == null ? string.Empty : name;
			if (dataSetFormat)
			{
				text = text.Replace("\\", "\\\\").Replace("]", "\\]");
			}
			else
			{
				text = text.Replace("]", "]]");
			}
			return "[" + text + "]";
		}
		
		#region Private stuff
		/// <summary>
		/// Base class of every condition node. Each node renders itself for either format and can
		/// copy itself; Combine relies on copies so that building a new Filter never adds children
		/// to an existing Filter's nodes.
		/// </summary>
		[Serializable]
		private abstract class ConditionNode
		{
			public abstract string GetExpression(bool dataSetFormat);
			public abstract ConditionNode Clone();
		}
		
		[Serializable]
		enum LogicalOperator
		{
			AND, OR
		}


		/// <summary>
		/// Create a new condition node that is a combination of two other condition nodes,
		/// using the logical operator AND or OR.
		/// </summary>
		private static ConditionNode Combine(LogicalOperator lo,  ConditionNode leftCondition, ConditionNode rightCondition) 
		{
			// If one condition is an EmptyNode, return a copy of the other condition.
			if (leftCondition is EmptyNode) 
			{
				// An Empty operand drops out: Empty & f yields a copy of f's tree. Empty & Empty
				// yields the EmptyNode itself, since its Clone returns this.
				return rightCondition.Clone();
			}

			if (rightCondition is EmptyNode) 
			{
				return leftCondition.Clone();
			}

			// If one condition is a LogicalNode with the same operator, 
			LogicalNode root;
			// Same-operator chains stay as one node: (a & b) & c becomes AND[a, b, c] rather than
			// AND[AND[a, b], c], which avoids nested parentheses in the output. Only the clone
			// gains the new child.
			if (leftCondition is LogicalNode && ((LogicalNode)leftCondition).Operator == lo) 
			{
				// Make a copy cast as a LogicalNode, and add the other condition.
				root = (LogicalNode)leftCondition.Clone();
				root.AddCondition(rightCondition);
				return root;
			}

			if (rightCondition is LogicalNode && ((LogicalNode)rightCondition).Operator == lo) 
			{
				// Make a copy cast as a LogicalNode, and add the other condition.
				root = (LogicalNode)rightCondition.Clone();
				// Inserting at index 0 keeps the written order, so a & (b & c) also becomes AND[a,
				// b, c].
				root.InsertCondition(leftCondition);
				return root;
			}
			
			// Otherwise, create a new LogicalNode.
			root = new LogicalNode(lo);
			root.AddCondition(leftCondition.Clone());
			root.AddCondition(rightCondition.Clone());
			return root;
		}

		/// <summary>
		/// Class representing a logical node, with AND, OR, etc logical operators
		/// </summary>
		[Serializable]
		private class LogicalNode : ConditionNode
		{
			public LogicalNode(LogicalOperator logicalOperator) 
			{
				_operator = logicalOperator;
			}

			/// <summary>
			/// Every child is cloned, so adding children to the copy leaves the source node's list
			/// unchanged.
			/// </summary>
			public override ConditionNode Clone() 
			{
				LogicalNode root = new LogicalNode(_operator);
				foreach(ConditionNode child in _childNodes) 
				{
					root._childNodes.Add(child.Clone());
				}
				return root;
			}

			/// <summary>
			/// Children that render empty are skipped, and the operator is written only between
			/// written children, so AND[NOT(Empty), x] renders just x. Only LogicalNode children
			/// get parentheses; a NotNode adds its own.
			/// </summary>
			public override string GetExpression(bool dataSetFormat)
			{
				if (_childNodes.Count == 0)
				{
					return string.Empty;
				}

				StringBuilder s = new StringBuilder();
				for (int i = 0; i < _childNodes.Count; i++)
				{
					ConditionNode node = (ConditionNode)_childNodes[i];

					string expr = node.GetExpression(dataSetFormat);
					if (expr == string.Empty)
					{
						continue;
					}

					// Append the logical operator string before all but the first written condition.
					if (s.Length > 0)
					{
						s.AppendFormat(" {0} ", OperatorName);
					}
				
					// Put parentheses around each non-atomic condition.
					string format;
					if (node is LogicalNode)
					{
						format = "({0})";
					}
					else
					{
						format = "{0}";
					}
					s.AppendFormat(format, expr);
				}
				return s.ToString();
			}

			/// <summary>
			/// Appends a child; Combine uses this when the same-operator node is on the left.
			/// </summary>
			public void AddCondition(ConditionNode condition) 
			{
				if (condition == null) 
				{
					throw new ArgumentNullException("condition", "Cannot add a null condition.");
				}
				_childNodes.Add(condition);
			}

			/// <summary>
			/// Prepends a child; Combine uses this when the same-operator node is on the right, to
			/// keep left-to-right order.
			/// </summary>
			public void InsertCondition(ConditionNode condition) 
			{
				if (condition == null) 
				{
					throw new ArgumentNullException("condition", "Cannot add a null condition.");
				}
				_childNodes.Insert(0, condition);
			}
			
			public LogicalOperator Operator 
			{
				get { return _operator; }
			}

			/// <summary>
			/// Gets the operator supplied as a string
			/// </summary>
			private string OperatorName
			{
				get
				{
					switch (_operator)
					{
						case LogicalOperator.AND:
							return "And";
						case LogicalOperator.OR:
							return "Or";						
					}
					throw new Exception("Unsupported logical operator: " + _operator);
				}
			}

			private LogicalOperator _operator;
			/// <summary>
			/// Child ConditionNodes in the order their conditions are written.
			/// </summary>
			private ArrayList _childNodes = new ArrayList();
		}
		
		/// <summary>
		/// This is for "NOT" logic operators
		/// </summary>
		[Serializable]
		private class NotNode : ConditionNode
		{
			public NotNode(ConditionNode conditionNode)
			{
				this.conditionNode = conditionNode;
			}

			public override ConditionNode Clone()
			{
				return new NotNode(conditionNode.Clone());
			}

			/// <summary>
			/// An empty inner expression stays empty rather than becoming "NOT(  ) ", so negating
			/// Empty adds nothing to an enclosing LogicalNode. Example: !EqualTo("A",1) renders
			/// "NOT( [A]=1 ) ".
			/// </summary>
			public override string GetExpression(bool dataSetFormat)
			{
				string expr = conditionNode.GetExpression(dataSetFormat);
				if (expr != string.Empty)
				{
					return "NOT( " + expr + " ) ";
				}
				else
				{
					return string.Empty;
				}

			}
			private ConditionNode conditionNode;
		}

		/// <summary>
		/// This is for "GREATER THAN", "LESS THAN", etc comparative operators
		/// </summary>
		[Serializable]
		private class BinaryOperatorNode : ConditionNode
		{
			/// <summary>
			/// Both sides are literal nodes, so the right side can be a value, a column, a list or
			/// a subquery.
			/// </summary>
			public BinaryOperatorNode(LiteralNode left, LiteralNode right, string operatorString) 
			{
				_left = left;
				_right = right;
				_operator = operatorString;
			}

			public override ConditionNode Clone() 
			{
				return new BinaryOperatorNode(_left.Clone(), _right.Clone(), _operator);
			}

			/// <summary>
			/// The parts are joined without added spacing, so operator strings carry their own
			/// spaces: "=" gives "[A]=1", while " Like " gives "[A] Like 'x%'".
			/// </summary>
			public override string GetExpression(bool dataSetFormat)
			{
				return string.Format("{0}{1}{2}", _left.GetExpression(dataSetFormat), _operator, _right.GetExpression(dataSetFormat));
			}

			private string _operator;
			private LiteralNode _left;
			private LiteralNode _right;
		}
		/// <summary>
		/// This is for "BETWEEN AND" comparative operators
		/// </summary>
		[Serializable]
		private class TernaryOperatorNode : ConditionNode
		{
			/// <summary>
			/// _right holds the lower limit and _rightUpper the upper limit.
			/// </summary>
			public TernaryOperatorNode(LiteralNode left, LiteralNode lower, LiteralNode upper, string operatorString) 
			{
				_left = left;
				_right = lower;
				_rightUpper = upper;
				_operator = operatorString;
			}

			public override ConditionNode Clone() 
			{
				return new TernaryOperatorNode(_left.Clone(), _right.Clone(),_rightUpper.Clone(),  _operator);
			}

			public override string GetExpression(bool dataSetFormat)
			{
				if (dataSetFormat)
				{
					// A DataSet expression has no BETWEEN: the same inclusive range as two comparisons.
					return string.Format("({0}>={1} And {0}<={2})",
						_left.GetExpression(true),
						_right.GetExpression(true),
						_rightUpper.GetExpression(true));
				}
				// Example: Between("Qty", 1, 10) renders "[Qty] BETWEEN 1 AND 10", with _operator
				// supplying the spaces around BETWEEN.
				return string.Format("{0}{1}{2} AND {3}",
					_left.GetExpression(dataSetFormat), 
					_operator, 
					_right.GetExpression(dataSetFormat),
					_rightUpper.GetExpression(dataSetFormat)); 
			}

			private string _operator;
			private LiteralNode _left;
			private LiteralNode _right;
			private LiteralNode _rightUpper;
		}

		[Serializable]
		private class NullCheckingNode : ConditionNode
		{
			public NullCheckingNode(ColumnNameNode column)
			{
				_column = column;
			}

			public override string GetExpression(bool dataSetFormat)
			{
				return string.Format("{0} Is Null", _column.GetExpression(dataSetFormat));
			}

			public override ConditionNode Clone()
			{
				// The column node is shared with the copy. No node type changes a ColumnNameNode
				// after it is built.
				return new NullCheckingNode(_column);
			}

			#region Fields
			private ColumnNameNode _column;
			#endregion
		}

		[Serializable]
		private class NotNullCheckingNode : ConditionNode
		{
			public NotNullCheckingNode(ColumnNameNode column)
			{
				_column = column;
			}

			public override string GetExpression(bool dataSetFormat)
			{
				return string.Format("{0} Is Not Null", _column.GetExpression(dataSetFormat));
			}

			public override ConditionNode Clone()
			{
				return new NotNullCheckingNode(_column);
			}

			#region Fields
			private ColumnNameNode _column;
			#endregion
		}

		[Serializable]
		private class EmptyNode : ConditionNode
		{
			public override string GetExpression(bool dataSetFormat)
			{
				return string.Empty;
			}

			/// <summary>
			/// EmptyNode has no state, so the instance itself serves as its copy.
			/// </summary>
			public override ConditionNode Clone()
			{
				return this;
			}

		}

		[Serializable]
		private class AlwaysTrueNode : ConditionNode
		{
			public override string GetExpression(bool dataSetFormat)
			{
				return "1=1";
			}

			public override ConditionNode Clone()
			{
				return new AlwaysTrueNode();
			}

		}

		[Serializable]
		private class AlwaysFalseNode : ConditionNode
		{
			public override string GetExpression(bool dataSetFormat)
			{
				return "0=1";
			}

			public override ConditionNode Clone()
			{
				return new AlwaysFalseNode();
			}

		}

		/// <summary>
		/// Operand-level pieces of a condition. Their Clone returns a LiteralNode, so operator
		/// nodes can copy their operands without casts.
		/// </summary>
		[Serializable]
		private abstract class LiteralNode
		{
			internal abstract string GetExpression(bool dataSetFormat);
			internal abstract LiteralNode Clone();
		}

		[Serializable]
		private class ListNode : LiteralNode
		{
			public ListNode(string listText) 
			{
				this.listText = listText;
			}

			internal override string GetExpression(bool dataSetFormat)
			{
				// The text goes inside parentheses unchanged in both formats.
				return string.Format("({0})", listText);
			}
			internal override LiteralNode Clone()
			{
				return new ListNode(this.listText);
			}
			/// <summary>
			/// Any string conversion of the node throws rather than producing text; rendering must
			/// go through GetExpression(bool).
			/// </summary>
			[Obsolete]
			public override string ToString()
			{
				throw new System.Reflection.TargetException("ToString method should not be called.  Call GetExpression(bool) instead.");
			}
			
			private readonly string listText;
		}

		[Serializable]
		private class ValueNode : LiteralNode
		{
			/// <summary>
			/// Uses month abbreviations formatted under the invariant culture, so the text does not
			/// change with the current culture; milliseconds are kept.
			/// </summary>
			const string DateFormat = "dd MMM yyyy HH:mm:ss.fff";

			public ValueNode(object val) 
			{
				_value = val;
			}

			[Obsolete]
			public override string ToString()
			{
				throw new System.Reflection.TargetException("ToString method should not be called.  Call GetExpression(bool) instead.");
			}
			internal override string GetExpression(bool dataSetFormat)
			{
				return FormatValue(_value, dataSetFormat);
			}

			/// <summary>
			/// Types are checked in order. Strings, Guids and any type without its own branch, such
			/// as long, fall through to the last branch and are written as quoted ToString text.
			/// </summary>
			private string FormatValue(object val, bool dataSetFormat)
			{
				if (val is DateTime && dataSetFormat)
				{
					// DataSet filters take date literals between # signs; the database form puts
					// the same text in single quotes.
					return string.Format("#{0}#", ((DateTime)val).ToString(DateFormat,CultureInfo.InvariantCulture));
				}
				else if (val is DateTime && !dataSetFormat) 
				{
					return string.Format("'{0}'", ((DateTime)val).ToString(DateFormat,CultureInfo.InvariantCulture));
				} 
				else if (val is Int32) 
				{
					// 2 gets a cast exception in the map layer if we put quotes around it if it is an int.  
					return string.Format("{0}", val);
				}
				else if (val is double || val is decimal)
				{
					// A plain invariant number reads the same in the database and in a DataSet of
					// any culture.
					return Convert.ToString(val, CultureInfo.InvariantCulture);
				}
				else if (val is bool) 
				{
					// Booleans become 1 or 0, not True or False.
					return ((bool)val) ? "1" : "0";
				}
				else if (val is byte[])
				{
					// Each byte becomes two uppercase hex digits after "0x", so {0x0A, 0xFF}
					// renders "0x0AFF". An empty array renders "0x0".
					byte[] bytes = (byte[])val;
					if (bytes.Length == 0)
					{
						return "0x0";
					}

					string hexString = "0x";
					foreach (byte singleByte in bytes)
					{
						hexString += string.Format("{0:X2}", singleByte);
					}
					return hexString;

				}
				else 
				{
					// Single quotes are doubled, so O'Brien is written 'O''Brien'.
					EscapeString(ref val);
					return string.Format("'{0}'", val); 
				}
			}

			private void EscapeString(ref object val)
			{
				val = val.ToString().Replace("'", "''");
			}

			internal override LiteralNode Clone()
			{
				// The copy shares the same value object.
				return new ValueNode(_value);
			}		
	
			private object _value;
		}

		[Serializable]
		private class SubQueryNode : LiteralNode
		{
			/// <summary>
			/// Always uses database-style name escaping and the inner filter's ToString, whatever
			/// the flag says. Example: "(SELECT [FkId] FROM [Orders] Where [X]=1)".
			/// </summary>
			internal override string GetExpression(bool dataSetFormat)
			{
				return string.Format("(SELECT {0} FROM {1} {2})",
					DelimitName(_foreignKeyColumnName, false), DelimitName(_tableName, false),
					_filter.ToString());
			}

			[Obsolete]
			public override string ToString()
			{
				throw new System.Reflection.TargetException("ToString method should not be called.  Call GetExpression(bool) instead.");
			}

			internal override LiteralNode Clone()
			{
				// The copy shares the inner Filter.
				return new SubQueryNode(_foreignKeyColumnName, _tableName, _filter);
			}

			public SubQueryNode(string foreignKeyColumnName, string tableName, Filter filter)
			{
				_foreignKeyColumnName = foreignKeyColumnName;
				_tableName = tableName;
				_filter = filter;
			}

			private string _foreignKeyColumnName;
			private string _tableName;
			private Filter _filter;
		}

		[Serializable]
		private class ColumnNameNode : LiteralNode
		{
			internal override string GetExpression(bool dataSetFormat)
			{
				// Delegates to DelimitName, so escaping follows the format flag.
				return DelimitName(_columnName, dataSetFormat);
			}

			[Obsolete]
			public override string ToString()
			{
				throw new System.Reflection.TargetException("ToString method should not be called.  Call GetExpression(bool) instead.");
			}

			internal override LiteralNode Clone()
			{
				return new ColumnNameNode(_columnName);
			}

			public ColumnNameNode(string columnName)
			{
				_columnName = columnName;
			}

			private string _columnName;
		}
		#endregion

		/// <summary>
		/// Root of the condition tree. It is set only in the constructors, and every expression,
		/// comparison and hash comes from it.
		/// </summary>
		private ConditionNode _topNode;
		/// <summary>
		/// Null unless a factory or operator | supplied a FilterDetails.
		/// </summary>
		private FilterDetails _filterDetails;

		/// <summary>
		/// Chooses where Like adds %: Before gives "%v" (ends with), After gives "v%" (starts
		/// with), BeforeAndAfter gives "%v%" (contains), and None matches the whole value.
		/// </summary>
		[Serializable]
		public enum LikeSearchPattern
		{
			None,
			Before,
			After,
			BeforeAndAfter
		}

		/// <summary>
		/// Describes a single-column condition for reporting. The constructor used decides which of
		/// ColumnValue, ListValues and UpperLimitColumnValue are set and which flag is true.
		/// </summary>
		[Serializable]
		public class FilterDetails
		{
			public FilterDetails(string operatorString, string columnName, object columnValue)
			{
				this.operatorString = operatorString;
				this.isBinaryOperator = true;
				this.columnName = columnName;
				this.columnValue = columnValue;
			}

			/// <summary>
			/// Sets IsBinaryOperator and leaves ColumnValue null; the values are in ListValues.
			/// </summary>
			public FilterDetails(string operatorString, string columnName, object[] listValues)
			{
				this.operatorString = operatorString;
				this.isBinaryOperator = true;
				this.columnName = columnName;
				this.listValues = listValues;
			}

			public FilterDetails(string operatorString, string columnName, object columnValue, LikeSearchPattern likeSearchPattern)
			{
				this.operatorString = operatorString;
				this.isBinaryOperator = true;
				this.columnName = columnName;
				this.columnValue = columnValue;
				this.searchPattern = likeSearchPattern;

			}

			/// <summary>
			/// A call whose fourth argument is a LikeSearchPattern binds to the constructor above,
			/// while one with an object binds here. Between stores its lower limit in ColumnValue.
			/// </summary>
			public FilterDetails(string operatorString, string columnName, object columnValue, Object upperLimitColumnValue)
			{
				this.operatorString = operatorString;
				this.isTernaryOperator = true;
				this.columnName = columnName;
				this.columnValue = columnValue;
				this.upperLimitColumnValue = upperLimitColumnValue;
			}
			public LikeSearchPattern SearchPattern
			{
				get{return this.searchPattern;}
			}
			
			public string OperatorString
			{
				get{return this.operatorString;}
			}
			public bool IsBinaryOperator
			{
				get{return this.isBinaryOperator;}
			}
			public string ColumnName
			{
				get{return this.columnName;}
			}
			public object ColumnValue
			{
				get{return this.columnValue;}
			}
			public bool IsTernaryOperator
			{
				get{return this.isTernaryOperator;}
			}
			public object UpperLimitColumnValue
			{
				get{return upperLimitColumnValue;}
			}
			public Object[] ListValues
			{
				get{return listValues;}
			}
			#region Fields
			private LikeSearchPattern searchPattern;
			private string operatorString;
			private string columnName;
			private Object columnValue;
			private Object[] listValues;
			private bool isBinaryOperator = false;
			private bool isTernaryOperator = false;
			/// <summary>
			/// UpperLimitColumnValue returns this "" default for details that are not ternary.
			/// </summary>
			private Object upperLimitColumnValue = ""; 
		#endregion
		}

		
	#region Overrides
		/// <summary>
		/// Compares database-format text; null or a non-Filter object gives false.
		/// </summary>
		public override bool Equals(object obj)
		{
			Filter objAsFilter = obj as Filter;
			if(objAsFilter==null){
				return false;}
			else{
				return this.GetExpression(false).Equals(objAsFilter.GetExpression(false));
			}
		}

		public override int GetHashCode()
		{
			// Hashes the same string that Equals compares, so equal filters produce equal hash
			// codes.
			return GetExpression(false).GetHashCode();
		}
	#endregion
	}
}
