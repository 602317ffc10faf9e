namespace SortLibray
{
    #region Directives...
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Globalization;
    using System.Numerics;
    #endregion

    /// <summary>
    /// Compares two objects and returns a value indicating whether one is less than, equal or greater than the other.
    /// Ignores letter case by default and sorts numbers properly.
    /// </summary>
    public class CharacterComparer<T> : IComparer<T>
    {
        #region Properties...

        /// <summary>
        ///   Gets or sets the name of the property value to sort by.
        /// </summary>
        private string PropertyName { get; set; }

        /// <summary>
        ///   Gets or sets a value indicating whether this <see cref="CharacterComparer{T}"/> is case sensitive.
        /// </summary>
        public bool CaseSensitive { get; set; }

        #endregion

        #region Constructor...

        /// <summary>
        ///   Initializes a new instance of the <see cref="CharacterComparer{T}"/> class.
        /// </summary>
        /// <param name="propertyName"> Name of the property. </param>
        public CharacterComparer(string propertyName)
        {
            this.PropertyName = propertyName;

            // Comparison ignores case unless the two-argument constructor asks otherwise.
            this.CaseSensitive = false;
        }

        /// <summary>
        ///   Initializes a new instance of the <see cref="CharacterComparer{T}"/> class.
        /// </summary>
        /// <param name="propertyName"> Name of the property. </param>
        /// <param name="caseSensitive"> If set to <c>true</c> ,  this property is case sensitive;otherwise it is not. </param>
        public CharacterComparer(string propertyName, bool caseSensitive)
        {
            this.PropertyName = propertyName;

            this.CaseSensitive = caseSensitive;
        }

        #endregion

        #region Methods...

        /// <summary>
        ///   Compares two objects and returns a value indicating whether one is less than, equal or greater than the other.
        /// </summary>
        /// <param name="left"> First object to compare. </param>
        /// <param name="right"> Second object to compare. </param>
        /// <returns> A negative value if left is less than right, zero if they are equal, a positive value otherwise. </returns>
        public int Compare(T left, T right)
        {
            PropertyInfo leftInfo = null;
            PropertyInfo rightInfo = null;
            try
            {
                // look up the property on whichever object is not null.
                if ((PropertyName != null || !string.IsNullOrEmpty(PropertyName)) && leftInfo == null)
                {
                    if (left != null)
                    {
                        leftInfo = left.GetType().GetProperty(PropertyName);
                        // With right null, the lookup falls back to left's type, so rightInfo is
                        // set whenever leftInfo is.
                        rightInfo = (right != null ? right : left).GetType().GetProperty(PropertyName);
                    }
                    else if (right != null)
                    {
                        // Only right is present, so both lookups use right's type.
                        leftInfo = right.GetType().GetProperty(PropertyName);
                        rightInfo = right.GetType().GetProperty(PropertyName);
                    }
                }

                if (left != null && leftInfo == null)
                {
                    throw new Exception(" Type '" + left.ToString() + "' does not contain '" + PropertyName + "' property name !");
                }

                if (right != null && rightInfo == null)
                {
                    throw new Exception(" Type '" + right.ToString() + "' does not contain '" + PropertyName + "' property name !");
                }

                var leftValue = left != null ? leftInfo.GetValue(left, null) : null;
                var rightValue = right != null ? rightInfo.GetValue(right, null) : null;

                // A null object and a null property value are treated alike. Two of them compare
                // equal, and either sorts before any non-null value.
                if ((left == null && right == null) || (left == null && rightValue == null) || (right == null && leftValue == null) || (leftValue == null && rightValue == null))
                    return 0;
                else if ((left == null || leftValue == null) && rightValue != null)
                    return -1;
                else if ((right == null || rightValue == null) && leftValue != null)
                    return 1;

                string leftStr = string.Empty;
                string rightStr = string.Empty;

                if (left != null && leftValue != null)
                    leftStr = Convert.ToString(leftValue);

                if (right != null || rightValue != null)
                    rightStr = Convert.ToString(rightValue);


                string leftPropertyType = leftInfo.PropertyType.ToString().ToLower();


                // Only string properties get the chunked comparison, and the type is taken from
                // the left side's property. Other types use the current-culture Comparer.
                if (!leftPropertyType.Equals("system.string"))
                    return new Comparer(CultureInfo.CurrentCulture).Compare(leftValue, rightValue);

                // either is empty
                if (string.IsNullOrEmpty(leftStr) || string.IsNullOrEmpty(rightStr))
                    return leftStr.Length - rightStr.Length;

                // Folding both strings to invariant lower case makes "ABC" and "abc" equal before
                // chunking.
                if (!CaseSensitive)
                {
                    leftStr = leftStr.ToLowerInvariant();
                    rightStr = rightStr.ToLowerInvariant();
                }

                var leftLength = leftStr.Length;
                var rightLength = rightStr.Length;
                var index1 = 0;
                var index2 = 0;

                // Walks both strings one chunk at a time. A chunk is a longest run of all-digit or
                // all-non-digit characters. For example, "file10" against "file9" gives "file" =
                // "file", then 10 > 9, so "file9" sorts first.
                while (index1 < leftLength && index2 < rightLength)
                {
                    var char1 = leftStr[index1];
                    var char2 = rightStr[index2];
                    var space1 = new char[leftLength];
                    var space2 = new char[rightLength];
                    var loc1 = 0;
                    var loc2 = 0;

                    // Always takes at least one character. It then extends the chunk while the
                    // next character has the same digit-ness as the chunk's first character.
                    do
                    {
                        space1[loc1++] = char1;
                        index1++;

                        if (index1 < leftLength)
                            char1 = leftStr[index1];
                        else
                            break;

                    } while (char.IsDigit(char1) == char.IsDigit(space1[0]));

                    do
                    {
                        space2[loc2++] = char2;
                        index2++;

                        if (index2 < rightLength)
                            char2 = rightStr[index2];
                        else
                            break;

                    } while (char.IsDigit(char2) == char.IsDigit(space2[0]));

                    string str1 = new string(space1);
                    string str2 = new string(space2);
                    var result = 0;

                    // Numbers are compared by value only when both chunks are digits. BigInteger
                    // keeps long digit runs from overflowing.
                    if (char.IsDigit(space1[0]) && char.IsDigit(space2[0]))
                    {
                        BigInteger thisNumericChunk = BigInteger.Parse(str1);
                        BigInteger thatNumericChunk = BigInteger.Parse(str2);
                        result = thisNumericChunk.CompareTo(thatNumericChunk);
                    }
                    else
                        result = str1.CompareTo(str2);

                    if (result != 0)
                        return result;
                }

                // Every compared chunk matched, so the string with fewer characters sorts first.
                return leftLength - rightLength;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
    }
}
