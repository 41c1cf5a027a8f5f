/*
 * Holds a fixed-size set of on/off flags in a BitArray and renders them as a hex string, which is
 * the basis for every comparison the class makes. Interface Equals, the override of Equals,
 * GetHashCode and ValueEquals all compare or hash that rendering, so they agree with one another.
 * FlagState reads a single bit directly.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public class AppFeatureConfigKeyCode : IAppFeatureConfigKeyCode
    {
        #region Implementation of IAppFeatureConfigKeyCode interface

        bool IAppFeatureConfigKeyCode.Equals(IAppFeatureConfigKeyCode other)
        {
            if (other == null)
            {
                return false;
            }
            if (ReferenceEquals(this,other))
            {
                return true;
            }
            // Compares the hex renderings rather than the bits, so any implementation of the
            // interface counts as equal when its ToString text matches this one.
            string thisValue = ToString();
            string otherValue = other.ToString();
            bool equals = (thisValue == otherValue);

            return equals;
        }

        /// <summary>
        /// Returns true if the flag bit is on, false if the flag bit is off
        /// </summary>
        /// <param name="flagIdx"></param>
        /// <returns></returns>
        public bool FlagState(int flagIdx)
        {
            // BitArray.Get throws ArgumentOutOfRangeException when flagIdx is negative or not
            // below the array length.
            return m_bitArray.Get(flagIdx);
        }

        /// <summary>
        /// Returns true if otherValue has the same values as this object
        /// </summary>
        /// <param name="otherValue"></param>
        /// <returns></returns>
        public bool ValueEquals(Object otherValue)
        {
            bool retval = false;
            BitArray testObj = otherValue as BitArray;
            // A non-BitArray or a null argument, or a bit count that differs, yields false without
            // any rendering.
            if (testObj != null && testObj.Count == m_bitArray.Count)
            {
                string thisStr = ToString();
                // Wraps the argument in a temporary key so both sides go through the same hex
                // rendering.
                string otherStr = new AppFeatureConfigKeyCode(testObj).ToString();
                retval = (thisStr == otherStr);
            }

            return retval;
        }

        /// <summary>
        /// Returns a BitArray of the flags contained by this object
        /// </summary>
        public object Value
        {
            get {return m_bitArray;}
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Create an object that can automatically disambiguate between
        /// configurational differences
        /// </summary>
        /// <param name="maxPosFlags"></param>
        public AppFeatureConfigKeyCode(int maxPosFlags)
        {
            // Two extra flags in addition to two per position
            int nFlags = 2 + 2*maxPosFlags;
            // For example, maxPosFlags 3 gives 2 + 6 = 8 bits, all cleared.
            m_bitArray = new BitArray(nFlags,false);
        }
        
        internal AppFeatureConfigKeyCode(BitArray value)
        {
            // Stores the given BitArray reference itself, so later changes made through that
            // reference show up in this key.
            m_bitArray = value;
        }

        #endregion

        #region ToString().

        public override string ToString()
        {
            // Rounds up to whole hex digits: 10 bits gives 10 / 4 = 2, and 8 < 10 raises it to 3
            // digits.
            int nHexChar = m_bitArray.Length / 4;
            if (nHexChar*4 < m_bitArray.Length)
            {
                nHexChar ++;
            }

            List<char> hexbits = new List<char>();
            for(int i = 0; i < nHexChar; i++)
            {
                int ich = 0;
                for(int k = 0; k < 4; k++)
                {
                    int k1 = i*4 + k;
                    // The last group may be short, so missing high bits count as zero.
                    if (k1 >= m_bitArray.Length)
                    {
                        break;
                    }
                    if (m_bitArray[k1])
                    {
                        // Bit k of a group adds 2^k, so bits 0 and 2 set give 5.
                        ich += (1 << k);
                    }
                }
                hexbits.Add(IntToHex(ich));
            }
            // Reverse
            StringBuilder stream = new StringBuilder();
            // Emits groups from the highest index first, so with 8 bits, only bit 4 set reads
            // "10".
            for(int i = hexbits.Count - 1; i >= 0; i--)
            {
                stream.Append(hexbits[i]);
            }
            
            return stream.ToString();
        }

        public override bool Equals(object obj)
        {
            IAppFeatureConfigKeyCode other = obj as IAppFeatureConfigKeyCode;
            // Objects that do not implement the interface become null here and compare unequal.
            return ((IAppFeatureConfigKeyCode) this).Equals(other);
        }

        public override int GetHashCode()
        {
            // Hashes the same string that Equals compares, so equal keys always get equal hash
            // codes.
            return ToString().GetHashCode();
        }

        #endregion

        #region Other Methods

        private char IntToHex(int ival)
        {
            switch(ival)
            {
                case 0: return '0';
                case 1: return '1';
                case 2: return '2';
                case 3: return '3';
                case 4: return '4';
                case 5: return '5';
                case 6: return '6';
                case 7: return '7';
                case 8: return '8';
                case 9: return '9';
                case 10: return 'A';
                case 11: return 'B';
                case 12: return 'C';
                case 13: return 'D';
                case 14: return 'E';
                case 15: return 'F';
                // ToString never passes more than 15, since four bits sum to at most 1 + 2 + 4 +
                // 8.
                default: return 'x';
            }
        }

        #endregion

        #region Data Members

        private BitArray m_bitArray;

        #endregion
    }
}
