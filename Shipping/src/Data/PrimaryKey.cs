/*
 * Holds an entity key that is either an int sequence or a string code, wrapped in one of two
 * private structs behind a small interface. Equality and hashing defer to ValueType, which
 * compares the stored wrapper field by field. So two keys built from the same int, or from the
 * same string, are equal, while new PrimaryKey(5) and new PrimaryKey("5") are not, because their
 * wrappers differ in type.
 */
using System;

namespace Shipping.Data
{
    /// <summary>
    /// Represents the unique key value that identifies a specific entity.
    /// </summary>
    [Serializable]
    public struct PrimaryKey
    {
        private IPrimaryKeyInternal key;

        /// <summary>
        /// Only a boxed int or a string is accepted; a boxed long such as 5L, or an object
        /// reference that is null, throws ArgumentException.
        /// </summary>
        public PrimaryKey(object sequenceOrCode)
        {
            if (sequenceOrCode is int)
            {
                this.key = new PrimaryKeySequence((int)sequenceOrCode);
            }
            else if (sequenceOrCode is string)
            {
                this.key = new PrimaryKeyCode((string)sequenceOrCode);
            }
            else
            {
                throw new ArgumentException("Primary key must be an int or a string");
            }
        }

        public PrimaryKey(int sequence)
        {
            this.key = new PrimaryKeySequence(sequence);
        }

        public PrimaryKey(string code)
        {
            this.key = new PrimaryKeyCode(code);
        }


        /// <summary>
        /// Returns the boxed int or the string, so callers test its type to tell the two kinds
        /// apart.
        /// </summary>
        public object Value
        {
            get { return this.key.Value; }
        }

        /// <summary>
        /// Both operators go through Equals, so they share its by-type and by-value comparison.
        /// </summary>
        public static bool operator ==(PrimaryKey a, PrimaryKey b)
        {
            return a.Equals(b);
        }

        public static bool operator !=(PrimaryKey a, PrimaryKey b)
        {
            return !a.Equals(b);
        }

        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
     
        public override string ToString()
        {
            return key.ToString();
        }

        #region Nested type: IPrimaryKeyInternal

        /// <summary>
        /// Lets the outer struct keep either wrapper in a single field.
        /// </summary>
        private interface IPrimaryKeyInternal
        {
            object Value { get; }
        }

        #endregion

        #region Nested type: PrimaryKeyCode

        [Serializable]
        private struct PrimaryKeyCode : IPrimaryKeyInternal
        {
            private readonly string code;

            public PrimaryKeyCode(string code)
            {
                this.code = code;
            }

            public object Value
            {
                get { return this.code; }
            }

            public override string ToString()
            {
                return code.ToString();
            }
        }

        #endregion

        #region Nested type: PrimaryKeySequence

        [Serializable]
        private struct PrimaryKeySequence : IPrimaryKeyInternal
        {
            private readonly int sequence;

            public PrimaryKeySequence(int sequence)
            {
                this.sequence = sequence;
            }

            #region IPrimaryKeyInternal Members

            public object Value
            {
                get { return this.sequence; }
            }

            #endregion

            public override string ToString()
            {
                return sequence.ToString();
            }
        }

        #endregion
    }
}
