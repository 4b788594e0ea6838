/*
 * Wraps System.Numerics.BigInteger in an immutable reference type: each operator unwraps both
 * operands, computes, and returns a new instance through the private constructor, while equality
 * and ordering give null its own rules.
 */
using System;

namespace Ixberex
{
    /// <summary>
    /// Whole number of any size (coins, damage, prices). A reference type, so a field not yet built is null;
    /// the arithmetic is handed on to System.Numerics.BigInteger. ToString gives plain decimal text, which the
    /// game saves and parses back with the string constructor.
    /// </summary>
    public class BigInteger : IComparable<BigInteger>, IEquatable<BigInteger>
    {
        /// <summary>
        /// Readonly: no operation changes an instance, so one value can sit in several fields at
        /// once.
        /// </summary>
        private readonly System.Numerics.BigInteger m_Value;

        public BigInteger(int value)
        {
            m_Value = value;
        }

        public BigInteger(long value)
        {
            m_Value = value;
        }

        /// <summary>
        /// Decimal text, optionally signed. Text that is not a whole number gives 0 and a warning.
        /// </summary>
        public BigInteger(string value)
        {
            // Only a leading sign is allowed, so "1,000", "1.5", text with spaces or null fails
            // and becomes 0.
            if (!System.Numerics.BigInteger.TryParse(value, System.Globalization.NumberStyles.AllowLeadingSign,
                System.Globalization.CultureInfo.InvariantCulture, out m_Value))
            {
                Log.w(string.Format("BigInteger: not a whole number '{0}', use 0", value));
                m_Value = System.Numerics.BigInteger.Zero;
            }
        }

        /// <summary>
        /// Used by the operators to wrap their results without going through text.
        /// </summary>
        private BigInteger(System.Numerics.BigInteger value)
        {
            m_Value = value;
        }

        public static implicit operator BigInteger(int value)
        {
            return new BigInteger(value);
        }

        public static implicit operator BigInteger(long value)
        {
            return new BigInteger(value);
        }

        /// <summary>
        /// Operands must not be null: reading m_Value of a null operand throws.
        /// </summary>
        public static BigInteger operator +(BigInteger a, BigInteger b)
        {
            return new BigInteger(a.m_Value + b.m_Value);
        }

        public static BigInteger operator -(BigInteger a, BigInteger b)
        {
            return new BigInteger(a.m_Value - b.m_Value);
        }

        public static BigInteger operator *(BigInteger a, BigInteger b)
        {
            return new BigInteger(a.m_Value * b.m_Value);
        }

        /// <summary>
        /// Whole-number division, truncated toward zero.
        /// </summary>
        public static BigInteger operator /(BigInteger a, BigInteger b)
        {
            // A zero divisor throws DivideByZeroException; -7 / 2 gives -3.
            return new BigInteger(a.m_Value / b.m_Value);
        }

        public static BigInteger operator -(BigInteger a)
        {
            return new BigInteger(-a.m_Value);
        }

        /// <summary>
        /// Unlike ==, the ordering operators throw on a null operand.
        /// </summary>
        public static bool operator <(BigInteger a, BigInteger b)
        {
            return a.m_Value < b.m_Value;
        }

        public static bool operator >(BigInteger a, BigInteger b)
        {
            return a.m_Value > b.m_Value;
        }

        public static bool operator <=(BigInteger a, BigInteger b)
        {
            return a.m_Value <= b.m_Value;
        }

        public static bool operator >=(BigInteger a, BigInteger b)
        {
            return a.m_Value >= b.m_Value;
        }

        public static bool operator ==(BigInteger a, BigInteger b)
        {
            // Two nulls are equal and null never equals a value, which also lets != and Equals
            // take null.
            if (ReferenceEquals(a, b))
            {
                return true;
            }
            if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
            {
                return false;
            }
            return a.m_Value == b.m_Value;
        }

        public static bool operator !=(BigInteger a, BigInteger b)
        {
            return !(a == b);
        }

        public int CompareTo(BigInteger other)
        {
            if (ReferenceEquals(other, null))
            {
                // A null other sorts below every value.
                return 1;
            }
            return m_Value.CompareTo(other.m_Value);
        }

        public bool Equals(BigInteger other)
        {
            return this == other;
        }

        public override bool Equals(object obj)
        {
            // Any object that is not a BigInteger becomes null here and so compares unequal.
            return Equals(obj as BigInteger);
        }

        public override int GetHashCode()
        {
            // Built from the wrapped value alone, so equal values hash alike, as == needs.
            return m_Value.GetHashCode();
        }

        public override string ToString()
        {
            // Invariant culture keeps the text free of group separators, so the string constructor
            // reads it back.
            return m_Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
