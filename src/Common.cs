using System;
using System.Collections.Generic;
using System.Linq;

namespace NORRONEX.Solvitra
{
    public class Common
    {
        /*<summary>
        Returns the greatest value of the list.
        </summary>*/
        public static double Max(List<double> values)
        {
            // An empty list throws InvalidOperationException from LINQ.
            return values.Max();
        }

        /*<summary>
        Returns the least value of the list.
        </summary>*/
        public static double Min(List<double> values)
        {
            return values.Min();
        }

        /*<summary>
        Splits a line of a data file into its first n fields, separated by white space or ';'.
        Missing fields are returned empty.
        </summary>*/
        public static string[] SplittingLine(string line, int n)
        {
            // Runs of separators count as one, so "1  ;2" gives the two fields "1" and "2".
            string[] fields = line.Split(new char[] { ' ', '\t', ';' }, StringSplitOptions.RemoveEmptyEntries);
            string[] result = new string[n];
            for (int i = 0; i < n; i++)
            {
                // Fields past n are dropped and missing ones become "", so the result always has n
                // entries.
                result[i] = i < fields.Length ? fields[i] : "";
            }
            return result;
        }
    }
}
