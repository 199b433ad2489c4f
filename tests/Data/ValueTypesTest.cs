/*
 * Tests the small shared types of the data layer: primary keys, entity descriptors, reference
 * codes with a sequence, the lookup attributes and the validation result list. Most fixtures check
 * how equality and hash codes treat type and value, and the attribute fixture checks the static
 * lookups that read an attribute from a property named by a string.
 */
using System;
using NUnit.Framework;
using Shipping.ReferenceData;
using Shipping.Remoting;
using Shipping.Validation;

namespace Shipping.Data.Test
{
	[TestFixture]
	public class PrimaryKeyTest
	{
		[Test]
		public void IntAndStringKeys()
		{
			// Given as an object, an int or a string is kept unchanged as Value, and ToString
			// returns the value's text.
			Assert.AreEqual(5, new PrimaryKey((object)5).Value);
			Assert.AreEqual("AB", new PrimaryKey((object)"AB").Value);
			Assert.AreEqual("5", new PrimaryKey(5).ToString());
		}

		/// <summary>
		/// Keys are equal by kind and value: the sequence 5 and the code "5" differ.
		/// </summary>
		[Test]
		public void Equality()
		{
			Assert.IsTrue(new PrimaryKey(5) == new PrimaryKey((object)5));
			Assert.IsTrue(new PrimaryKey("AB") == new PrimaryKey("AB"));
			Assert.IsTrue(new PrimaryKey(5) != new PrimaryKey("5"));
			Assert.IsTrue(new PrimaryKey(5) != new PrimaryKey(6));
			Assert.AreEqual(new PrimaryKey("AB").GetHashCode(), new PrimaryKey("AB").GetHashCode());
		}

		[Test]
		public void OtherTypesThrow()
		{
			// Any other type, here a long or a null, is refused with ArgumentException.
			Assert.Throws<ArgumentException>(delegate { new PrimaryKey((object)5L); });
			Assert.Throws<ArgumentException>(delegate { new PrimaryKey((object)null); });
		}
	}

	[TestFixture]
	public class EntityDescriptorTest
	{
		/// <summary>
		/// Only the descriptor type and the cacheable flag count.
		/// </summary>
		[Test]
		public void Equality()
		{
			EntityDescriptor ship = new EntityDescriptor("Ship", "Shipping", true, typeof(string), "ShipId");
			EntityDescriptor sameType = new EntityDescriptor("Vessel", "Other", true, typeof(string), "VesselId");

			Assert.IsTrue(ship.Equals(sameType));
			Assert.AreEqual(ship.GetHashCode(), sameType.GetHashCode());
			Assert.IsFalse(ship.Equals(new EntityDescriptor("Ship", "Shipping", false, typeof(string), "ShipId")));
			Assert.IsFalse(ship.Equals(new EntityDescriptor("Ship", "Shipping", true, typeof(int), "ShipId")));
			// Empty equals any descriptor that has a null type and is not cacheable, whatever its
			// names.
			Assert.IsTrue(EntityDescriptor.Empty.Equals(new EntityDescriptor("x", "y", false, null, "z")));
			// Comparing with an object of another type returns false rather than throwing.
			Assert.IsFalse(ship.Equals("Ship"));
		}
	}

	[TestFixture]
	public class RefDataCodeWithSequenceTest
	{
		/// <summary>
		/// Two subclasses that accept the same sequence, so the tests can show that the runtime
		/// class counts in equality.
		/// </summary>
		private class PortCode : RefDataCodeWithSequence
		{
			public PortCode(int sequence) : base(sequence) { }
		}

		private class ShipTypeCode : RefDataCodeWithSequence
		{
			public ShipTypeCode(int sequence) : base(sequence) { }
		}

		[Test]
		public void EqualityAcrossTypes()
		{
			Assert.IsTrue(new PortCode(1) == new PortCode(1));
			Assert.IsTrue(new PortCode(1).Equals(new PortCode(1)));
			Assert.AreEqual(new PortCode(1).GetHashCode(), new PortCode(1).GetHashCode());
			Assert.IsTrue(new PortCode(1) != new PortCode(2));
			// Same sequence, different class: the two codes are not equal.
			Assert.IsTrue(new PortCode(1) != new ShipTypeCode(1));
			Assert.IsFalse(new PortCode(1).Equals(new ShipTypeCode(1)));
			// The == operator accepts null on either side without throwing.
			Assert.IsTrue((PortCode)null == null);
			Assert.IsTrue(new PortCode(1) != null);
		}
	}

	[TestFixture]
	public class AttributesTest
	{
		private class Ship
		{
			[MaxLength(20)]
			[Range(1, 99, "-")]
			public string ShipName { get { return null; } }

			[Range(0, 500, 5)]
			public int Tonnage { get { return 0; } }
		}

		[Test]
		public void BusinessServiceTypeName()
		{
			BusinessServiceAttribute attribute = (BusinessServiceAttribute)Attribute.GetCustomAttribute(typeof(IReferenceDataService), typeof(BusinessServiceAttribute));
			// The name gives the facade type first and then its assembly.
			Assert.AreEqual("Shipping.ReferenceData.ReferenceDataServiceFacade, Shipping", attribute.TypeName);
		}

		[Test]
		public void MaxLengthAndRangeLookups()
		{
			Assert.AreEqual(20, MaxLengthAttribute.GetMaxLength(typeof(Ship), "ShipName"));
			Assert.AreEqual(1, RangeAttribute.GetMinValue(typeof(Ship), "ShipName"));
			Assert.AreEqual(99, RangeAttribute.GetMaxValue(typeof(Ship), "ShipName"));
			Assert.AreEqual("-", RangeAttribute.GetNegativeSign(typeof(Ship), "ShipName"));
			Assert.AreEqual(0, RangeAttribute.GetIncrementStep(typeof(Ship), "ShipName"));
			Assert.AreEqual(5, RangeAttribute.GetIncrementStep(typeof(Ship), "Tonnage"));
			Assert.IsNull(RangeAttribute.GetNegativeSign(typeof(Ship), "Tonnage"));
			// Tonnage has no MaxLength attribute, and GetMaxLength throws NullReferenceException
			// rather than returning a default.
			Assert.Throws<NullReferenceException>(delegate { MaxLengthAttribute.GetMaxLength(typeof(Ship), "Tonnage"); });
		}
	}

	[TestFixture]
	public class ValidationResultsTest
	{
		/// <summary>
		/// Results keep their order, and any result, an Info too, counts as an error.
		/// </summary>
		[Test]
		public void AddAndEnumerate()
		{
			ValidationResults results = new ValidationResults();
			Assert.IsFalse(results.HasErrors);

			results.AddResult(new ValidationResult("name missing"));
			ValidationResults more = new ValidationResults();
			more.AddResult(new ValidationResult("port closed", MessageType.Info));
			// The other collection's results are added after the existing ones, in their order.
			results.AddAllResults(more);

			Assert.AreEqual(2, results.Count);
			Assert.IsTrue(results.HasErrors);
			string messages = "";
			foreach (ValidationResult result in results)
			{
				// A result built from a message alone has the type Error, as the expected text
				// shows.
				messages += result.MessageType + ":" + result.Message + ";";
			}
			Assert.AreEqual("Error:name missing;Info:port closed;", messages);
			Assert.Throws<ArgumentNullException>(delegate { results.AddAllResults(null); });
		}
	}
}
