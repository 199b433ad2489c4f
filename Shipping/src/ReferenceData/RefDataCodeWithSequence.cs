/*
 * Base class for reference-data codes whose identity is an int sequence plus the concrete
 * subclass. Equals, == and GetHashCode all take the runtime type into account, so two different
 * code classes with sequence 3 are unequal.
 */
using System;

namespace Shipping.ReferenceData
{
    /// <summary>
    /// Ref data codes uniquely identified by sequence
    /// </summary>
    [Serializable]
    public abstract class RefDataCodeWithSequence
    {
        private int sequence;

        protected RefDataCodeWithSequence(int sequence)
        {
            this.sequence = sequence;
        }

        public int Sequence
        {
            get { return sequence; }
        }

        public override bool Equals(object obj)
        {
            RefDataCodeWithSequence b = obj as RefDataCodeWithSequence;

            // ReferenceEquals is used because == is overloaded on this type.
            if (ReferenceEquals(b, null))
            {
                return false;
            }

            if (b.GetType() != GetType())
            {
                return false;
            }

            return b.sequence == sequence;
        }

        public static bool operator ==(RefDataCodeWithSequence code1, RefDataCodeWithSequence code2)
        {
            // Covers both-null and the same instance before any member is read.
            if (ReferenceEquals(code1, code2))
            {
                return true;
            }

            if (ReferenceEquals(code1, null) || ReferenceEquals(code2, null))
            {
                return false;
            }

            if (code1.GetType() != code2.GetType())
            {
                return false;
            }

            return code1.sequence == code2.sequence;

        }

        public static bool operator !=(RefDataCodeWithSequence code1, RefDataCodeWithSequence code2)
        {
            return !(code1 == code2);
        }

        public override int GetHashCode()
        {
            // The XOR of type hash and sequence stays consistent with Equals, which needs both to
            // match.
            return GetType().GetHashCode() ^ sequence.GetHashCode();
        }

        public override string ToString()
        {
            return sequence.ToString();
        }
    }
}
