using System;

namespace MeldaRel.SharedPhidgets.Utilities {
    class StringLogicalComparer {
        /// <summary>
        /// Orders strings so embedded numbers compare by value: "a2" sorts before "a10". Null sorts
        /// before empty, which sorts before any text.
        /// </summary>
        public static int Compare(string s1, string s2) {

            //handle nulls and empty strings
            if (s1 == null && s2 == null) return 0;
            if (s1 == null) return -1;
            if (s2 == null) return 1;
            if (s1.Equals(string.Empty) && s2.Equals(string.Empty)) return 0;
            if (s1.Equals(string.Empty)) return -1;
            if (s2.Equals(string.Empty)) return 1;

            // Only the first character is checked here; a string starting with a letter or digit
            // sorts after one starting with a symbol, e.g. "-x" < "x".
            bool letter_s1 = char.IsLetterOrDigit(s1, 0);
            bool letter_s2 = char.IsLetterOrDigit(s2, 0);

            //if there's a leading letter in one
            //string and not the other
            if (letter_s1 && !letter_s2) return 1;
            if (!letter_s1 && letter_s2) return -1;

            int i1 = 0, i2 = 0;         // Current index of s1, s2
            int r;                      // Holds result of comparisons

            // Walks both strings in step; CompareNum moves i1 and i2 to the last digit of each
            // number, so the shared increment below then steps past it.
            while (true) {
                bool digit_s1 = char.IsDigit(s1, i1);
                bool digit_s2 = char.IsDigit(s2, i2);

                if (!(digit_s1 || digit_s2)) {

                    //then just letters or symbols
                    bool letter_s1_l = char.IsLetter(s1, i1);
                    bool letter_s2_l = char.IsLetter(s2, i2);
                    if ((letter_s1_l && letter_s2_l) ||
                           (!letter_s1_l && !letter_s2_l)) {
                        if ((letter_s1_l && letter_s2_l)) {
                            // Letters compare case-insensitively, so "Abc" and "abc" tie at this
                            // position.
                            r = char.ToLower(s1[i1]).CompareTo(char.ToLower(s2[i2]));
                        } else {
                            // Two symbols compare by raw UTF-16 code value.
                            r = s1[i1].CompareTo(s2[i2]);
                        }
                        if (r != 0) return r;
                    } else {
                        // one is a letter, the other a symbol, like a space or dash
                        if (!letter_s1_l && letter_s2_l) return -1;
                        if (letter_s1_l && !letter_s2_l) return 1;
                    }
                } else if (digit_s1 && digit_s2) {

                    //The next characters are numbers, get the entire
                    //number and compare them
                    r = CompareNum(s1, ref i1, s2, ref i2);
                    // A nonzero result ends the comparison; on a tie the scan resumes after both
                    // numbers, which may now sit at different indices.
                    if (r != 0) return r;
                } else {

                    //one is a number and the other is not

                    //the number comes first
                    if (digit_s1)
                        return -1;
                    else
                        return 1;
                }


                //if we've reached the end of either string
                i1++;
                i2++;
                // Equal up to the end of the shorter string: the shorter string sorts first, e.g.
                // "ab" < "abc".
                if (i1 >= s1.Length && i2 >= s2.Length)
                    return 0;
                if (i1 >= s1.Length)
                    return -1;
                if (i2 >= s2.Length)
                    return 1;

            }
        }

        /// <summary>
        /// Compares the digit runs starting at i1 and i2 and leaves each index on the last digit of
        /// its run. Order: significant length, then digits, then more leading zeros first, e.g.
        /// "007" &lt; "07" &lt; "7".
        /// </summary>
        private static int CompareNum(string s1, ref int i1, string s2, ref int i2) {

            // Scan through the entire number in the string and
            // build the values to be compared
            int nzStart1 = i1, nzStart2 = i2;	// nz = non zero
            int end1 = i1, end2 = i2;

            //skip leading zeros
            ScanNumEnd(s1, i1, out end1, out nzStart1);
            ScanNumEnd(s2, i2, out end2, out nzStart2);

            // Remember each run's start, leading zeros included, for the final tie-break.
            int j1 = i1;   // Remember digit start position for later

            // Set these to be the last digit pos of the 
            // numbers in the string.
            i1 = end1 - 1;
            int j2 = i2;
            i2 = end2 - 1;

            // compare length of numbers
            int l1 = end1 - nzStart1;
            int l2 = end2 - nzStart2;

            // First, compare length
            if (l1 < l2) return -1;
            if (l1 > l2) return 1;

            // Then do a digit-by-digit comparison
            for (; nzStart1 <= i1 && nzStart2 <= i2; nzStart1++, nzStart2++) {
                int r = s1[nzStart1].CompareTo(s2[nzStart2]);
                if (r != 0) return r;
            }


            // if a lengths or average wasn't enough
            // to make a decision, which is a fact as
            // we've made it this far, compare to see which is longer
            int r1 = end1 - j1;
            int r2 = end2 - j2;


            //equal
            if (r1 == r2) return 0;

            //the first has more leading zeros, therefore
            //it must be longer
            if (r1 > r2) return -1;

            return 1;
        }

        /// <summary>
        /// Sets end to one past the last digit of the run starting at start, and nzStart to its
        /// first nonzero digit. An all-zero run like "000" leaves nzStart equal to end, a
        /// significant length of 0.
        /// </summary>
        private static void ScanNumEnd(string s, int start, out int end, out int nzStart) {
            // Scan through the end of the number and spit
            // the start of it - nzStart, into nzStart
            nzStart = start;
            end = start;
            bool countZeros = true;
            while (char.IsDigit(s, end)) {
                if (countZeros && s[end].Equals('0')) {
                    nzStart++;
                } else countZeros = false;
                end++;
                // Stops at the end of the string so IsDigit is never called past the last index.
                if (end >= s.Length) return;
            }
        }
    }
}
