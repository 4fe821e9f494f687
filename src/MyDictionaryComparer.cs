/*
 * MyDictionaryComparer: the string twin of ShareElement's
 * MyDictionaryComparerInt. Like that one it never reports two keys as equal, so a Dictionary built
 * with it accepts repeated keys (e.g. two piles tested on the same date) and keeps every entry in
 * insertion order for the callers' bubble sorts; looking a key up never finds it.
 */
using System.Collections.Generic;

namespace GARNOMEX
{
    /// <summary>
    /// String comparer that lets a Dictionary hold repeated keys.
    /// </summary>
    public class MyDictionaryComparer : IEqualityComparer<string>
    {
        /// <summary>
        /// Reports equal strings as different, so Add never finds an existing key.
        /// </summary>
        public bool Equals(string x, string y)
        {
            return !(x == y);
        }

        /// <summary>
        /// Hash of the string itself.
        /// </summary>
        public int GetHashCode(string obj)
        {
            return obj.GetHashCode();
        }
    }
}
