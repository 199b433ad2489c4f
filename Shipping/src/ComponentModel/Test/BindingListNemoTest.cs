/*
 * Tests BindingListNemo.Select with NUnit against three ships that SetUp rebuilds before each
 * test. Each test builds a Filter through the static factory methods of Shipping.Data.Filter and
 * runs Select. It then checks the count, and often one ship name, against a hand-built expected
 * list or a literal. Because Select keeps list order, a name can be checked by index.
 */
using System;
using NUnit.Framework;

namespace Shipping.ComponentModel.Test
{
	[TestFixture]
	public class BindingListNemoTest
	{
		/// <summary>
		/// This is a read-only entity. Each static Column property returns the exact name of an
		/// instance property, because Select looks properties up by name with case.
		/// </summary>
		public class TestShip
		{
			private int shipId;
			private string shipName;
			private int currentPortId;
			private DateTime portLeavingDt;

			public TestShip(int shipId, string shipName, int currentPortId, DateTime portLeavingDt)
			{
				this.shipId = shipId;
				this.shipName = shipName;
				this.currentPortId = currentPortId;
				this.portLeavingDt = portLeavingDt;
			}

			public int ShipId
			{
				get { return shipId; }
			}

			public static string ShipIdColumn
			{
				get { return "ShipId"; }
			}

			public string ShipName
			{
				get { return shipName; }
			}

			public static string ShipNameColumn
			{
				get { return "ShipName"; }
			}

			public int CurrentPortId
			{
				get { return currentPortId; }
			}

			public static string CurrentPortIdColumn
			{
				get { return "CurrentPortId"; }
			}

			public DateTime PortLeavingDt
			{
				get { return portLeavingDt; }
			}

			public static string PortLeavingDtColumn
			{
				get { return "PortLeavingDt"; }
			}
		}

		/// <summary>
		/// SetUp rebuilds this before every test, so ships that a test adds do not reach other
		/// tests.
		/// </summary>
		private BindingListNemo<TestShip> testCollection;
		/// <summary>
		/// The ships hold this exact value, so equality tests on the leaving time can match it.
		/// </summary>
		private DateTime portLeavingDt;
		private System.ComponentModel.PropertyDescriptor propertyDescriptor;

		private void InitializeBindingListData()
		{
			testCollection = new BindingListNemo<TestShip>();
			// DateTime.Now is read once, so the three ships share one leaving time.
			portLeavingDt = DateTime.Now;
			testCollection.Add(new TestShip(123, "Tamar", 89, portLeavingDt));
			testCollection.Add(new TestShip(456, "Tamara", 12, portLeavingDt));
			testCollection.Add(new TestShip(789, "Junkies", 89, portLeavingDt));
		}

		[SetUp]
		public void SetUp()
		{
			InitializeBindingListData();
		}

		[Test]
		public void Select_CaseEquals_String()
		{
			BindingListNemo<TestShip> expectedCollection = new BindingListNemo<TestShip>();
			// Expected lists are used only for their count and names; their leaving times are
			// never compared.
			expectedCollection.Add(new TestShip(123, "Tamar", 89, DateTime.Now));
			// A string property with a string value passes Select's exact type check.
			Shipping.Data.Filter filter = Shipping.Data.Filter.EqualTo(TestShip.ShipNameColumn, "Tamar");

			BindingListNemo<TestShip> collection = testCollection.Select(filter);

			Assert.AreEqual(expectedCollection.Count, collection.Count);
			Assert.AreEqual(expectedCollection[0].ShipName, collection[0].ShipName);
		}

		[Test]
		public void Select_CaseEquals_Int()
		{
			BindingListNemo<TestShip> expectedCollection = new BindingListNemo<TestShip>();
			expectedCollection.Add(new TestShip(123, "Tamar", 89, DateTime.Now));
			expectedCollection.Add(new TestShip(789, "Junkies", 89, DateTime.Now));
			// The literal 89 is boxed as int, which matches the int CurrentPortId; a long or
			// double value would make Select throw ArgumentException.
			Shipping.Data.Filter filter = Shipping.Data.Filter.EqualTo(TestShip.CurrentPortIdColumn, 89);

			BindingListNemo<TestShip> collection = testCollection.Select(filter);

			Assert.AreEqual(expectedCollection.Count, collection.Count);
			// Tamar is the first ship at port 89, so it comes first in the result.
			Assert.AreEqual(expectedCollection[0].ShipName, collection[0].ShipName);
		}

		[Test]
		public void Select_CaseEquals_Date()
		{
			BindingListNemo<TestShip> expectedCollection = new BindingListNemo<TestShip>();
			expectedCollection.Add(new TestShip(123, "Tamar", 89, DateTime.Now));
			expectedCollection.Add(new TestShip(456, "Tamara", 12, DateTime.Now));
			expectedCollection.Add(new TestShip(789, "Junkies", 89, DateTime.Now));
			// Using the field rather than a fresh DateTime.Now makes the value equal each ship's
			// leaving time.
			Shipping.Data.Filter filter = Shipping.Data.Filter.EqualTo(TestShip.PortLeavingDtColumn, portLeavingDt);

			BindingListNemo<TestShip> collection = testCollection.Select(filter);

			Assert.AreEqual(expectedCollection.Count, collection.Count);
			// Checking the third match, Junkies, shows that all three ships passed in order.
			Assert.AreEqual(expectedCollection[2].ShipName, collection[2].ShipName);
		}

		[Test]
		public void Select_CaseNotEquals_String()
		{
			BindingListNemo<TestShip> expectedCollection = new BindingListNemo<TestShip>();
			expectedCollection.Add(new TestShip(123, "Tamar", 89, DateTime.Now));
			expectedCollection.Add(new TestShip(789, "Junkies", 89, DateTime.Now));
			// Only Tamara is dropped; Tamar differs from it because the comparison covers the
			// whole string.
			Shipping.Data.Filter filter = Shipping.Data.Filter.NotEqualTo(TestShip.ShipNameColumn, "Tamara");

			BindingListNemo<TestShip> collection = testCollection.Select(filter);

			Assert.AreEqual(expectedCollection.Count, collection.Count);
			Assert.AreEqual(expectedCollection[0].ShipName, collection[0].ShipName);
		}

		[Test]
		public void Select_CaseNotEquals_Int()
		{
			BindingListNemo<TestShip> expectedCollection = new BindingListNemo<TestShip>();
			expectedCollection.Add(new TestShip(456, "Tamara", 12, DateTime.Now));
			// Only Tamara is not at port 89.
			Shipping.Data.Filter filter = Shipping.Data.Filter.NotEqualTo(TestShip.CurrentPortIdColumn, 89);

			BindingListNemo<TestShip> collection = testCollection.Select(filter);

			Assert.AreEqual(expectedCollection.Count, collection.Count);
			Assert.AreEqual(expectedCollection[0].ShipName, collection[0].ShipName);
		}

		[Test]
		public void Select_CaseNotEquals_Date()
		{
			BindingListNemo<TestShip> expectedCollection = new BindingListNemo<TestShip>();
			// Expects an empty result, since every ship shares the leaving time compared with.
			Shipping.Data.Filter filter = Shipping.Data.Filter.NotEqualTo(TestShip.PortLeavingDtColumn, portLeavingDt);

			BindingListNemo<TestShip> collection = testCollection.Select(filter);

			Assert.AreEqual(expectedCollection.Count, collection.Count);
		}

		[Test]
		public void Select_CaseGreater_Int()
		{
			BindingListNemo<TestShip> expectedCollection = new BindingListNemo<TestShip>();
			expectedCollection.Add(new TestShip(123, "Tamar", 89, DateTime.Now));
			expectedCollection.Add(new TestShip(789, "Junkies", 89, DateTime.Now));
			// Port ids 89, 12 and 89 against 78 let two ships pass.
			Shipping.Data.Filter filter = Shipping.Data.Filter.GreaterThan(TestShip.CurrentPortIdColumn, 78);

			BindingListNemo<TestShip> collection = testCollection.Select(filter);

			Assert.AreEqual(expectedCollection.Count, collection.Count);
			Assert.AreEqual(expectedCollection[0].ShipName, collection[0].ShipName);
		}

		[Test]
		public void Select_CaseGreater_Date()
		{
			BindingListNemo<TestShip> expectedCollection = new BindingListNemo<TestShip>();
			expectedCollection.Add(new TestShip(123, "Tamar", 89, DateTime.Now));
			expectedCollection.Add(new TestShip(456, "Tamara", 12, DateTime.Now));
			expectedCollection.Add(new TestShip(789, "Junkies", 89, DateTime.Now));
			// This is a day before the shared leaving time, so all three ships are later.
			Shipping.Data.Filter filter = Shipping.Data.Filter.GreaterThan(TestShip.PortLeavingDtColumn, DateTime.Now.Subtract(TimeSpan.FromDays(1)));

			BindingListNemo<TestShip> collection = testCollection.Select(filter);

			Assert.AreEqual(expectedCollection.Count, collection.Count);
			Assert.AreEqual(expectedCollection[2].ShipName, collection[2].ShipName);
		}

		[Test]
		public void Select_CaseGreaterOrEqual_Int()
		{
			BindingListNemo<TestShip> expectedCollection = new BindingListNemo<TestShip>();
			expectedCollection.Add(new TestShip(789, "Junkies", 89, DateTime.Now));
			// Equality counts as passing, so only ship 789 is at or above 789.
			Shipping.Data.Filter filter = Shipping.Data.Filter.GreaterThanOrEqualTo(TestShip.ShipIdColumn, 789);

			BindingListNemo<TestShip> collection = testCollection.Select(filter);

			Assert.AreEqual(expectedCollection.Count, collection.Count);
			Assert.AreEqual(expectedCollection[0].ShipName, collection[0].ShipName);
		}

		[Test]
		public void Select_CaseGreaterOrEqual_Date()
		{
			BindingListNemo<TestShip> expectedCollection = new BindingListNemo<TestShip>();
			expectedCollection.Add(new TestShip(123, "Tamar", 89, DateTime.Now));
			expectedCollection.Add(new TestShip(456, "Tamara", 12, DateTime.Now));
			expectedCollection.Add(new TestShip(789, "Junkies", 89, DateTime.Now));
			// Using >= with the same earlier date keeps all three ships.
			Shipping.Data.Filter filter = Shipping.Data.Filter.GreaterThanOrEqualTo(TestShip.PortLeavingDtColumn, DateTime.Now.Subtract(TimeSpan.FromDays(1)));

			BindingListNemo<TestShip> collection = testCollection.Select(filter);

			Assert.AreEqual(expectedCollection.Count, collection.Count);
			Assert.AreEqual(expectedCollection[2].ShipName, collection[2].ShipName);
		}

		/// <summary>
		/// Between takes both bounds in, as the BETWEEN that the same filter renders for the
		/// database does.
		/// </summary>
		[Test]
		public void Select_CaseBetween_Int()
		{
			// The limits equal the smallest and largest ids, so all three ships come back only if
			// both bounds are included.
			Shipping.Data.Filter filter = Shipping.Data.Filter.Between(TestShip.ShipIdColumn, 123, 789);

			BindingListNemo<TestShip> collection = testCollection.Select(filter);

			Assert.AreEqual(3, collection.Count);
		}

		/// <summary>
		/// A ship with no name is compared like any other: it differs from "Tamar", and, as in
		/// SQL, neither Like nor Not Like takes it.
		/// </summary>
		[Test]
		public void Select_NullPropertyValue()
		{
			// A fourth ship with a null name; it stays within this test because SetUp rebuilds the
			// list.
			testCollection.Add(new TestShip(999, null, 12, portLeavingDt));

			Assert.AreEqual(1, testCollection.Select(Shipping.Data.Filter.EqualTo(TestShip.ShipNameColumn, "Tamar")).Count);
			// The three are Tamara, Junkies and the ship with no name.
			Assert.AreEqual(3, testCollection.Select(Shipping.Data.Filter.NotEqualTo(TestShip.ShipNameColumn, "Tamar")).Count);
			// After with "tam" ignores case and finds Tamar and Tamara.
			Assert.AreEqual(2, testCollection.Select(Shipping.Data.Filter.Like(TestShip.ShipNameColumn, "tam", Shipping.Data.Filter.LikeSearchPattern.After)).Count);
			// Only Junkies comes back; the ship with no name is left out here too.
			Assert.AreEqual(1, testCollection.Select(Shipping.Data.Filter.NotLike(TestShip.ShipNameColumn, "tam", Shipping.Data.Filter.LikeSearchPattern.After)).Count);
		}

		/// <summary>
		/// LikeSearchPattern.None matches the whole name, ignoring case, so "tamar" finds Tamar and
		/// not Tamara.
		/// </summary>
		[Test]
		public void Select_CaseLike_None()
		{
			Shipping.Data.Filter filter = Shipping.Data.Filter.Like(TestShip.ShipNameColumn, "tamar", Shipping.Data.Filter.LikeSearchPattern.None);

			BindingListNemo<TestShip> collection = testCollection.Select(filter);

			// The match is on the whole name, so the longer Tamara is excluded even though it
			// begins with the search text.
			Assert.AreEqual(1, collection.Count);
			Assert.AreEqual("Tamar", collection[0].ShipName);
		}
	}
}
