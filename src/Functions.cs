using System;

namespace NORRONEX.Solvitra
{
   class Functions
    {
        /// <summary>
        /// Relative tolerance used by DataXY.IsEquidistant.
        /// </summary>
        public const double Precision = Constants.SMALL;

        /* Compares two numbers; 
         * returns true if a is greater than b more then hundred times.
         * For Integral and Gauss quadrature
         * */
        public static bool IsMuchMore(double a, double b)
        {
            // The comparison is strict. With b = 1, a = 101 gives true and a = 100 gives false.
            if (a > 100 * b) { return true; }
            else { return false; }
        }

        /*<summary>
        <para>Counts and returns an inverse hyperbolic cosine (acosh).</para>
        </summary>*/
        /*<parameters>
        <para>v - value.</para>
        </parameters>*/
        /*<return>
        <para>Returns an inverse hyperbolic cosine (acosh).</para>
        </return>*/
        public static double ACosh(double v)
        {
            // Defined for v >= 1. ACosh(1) is 0, and v < 1 gives NaN from the square root.
            return Math.Log(v + Math.Sqrt(v * v - 1));
        }

        /*<summary>
        <para>Swaps/exchanges two number.</para>
        </summary>*/
        public static void Swap(ref double a, ref double b)
        {
            double tmp = a;
            a = b;
            b = tmp;
        }

        /*<summary>
        Converts string to double. If string number is not a number, throw exception.
        </summary>*/
        /*<parameters>
        <para>number - text to be converted.</para>
        <para>errorMessage - if text is not convertible throw exception errorMessage.</para>
        </parameters>*/
        public static double StringToDouble(string number, string ErrorMessage)
        {
            double result = 0;
            // A comma is turned into the decimal separator first, so "2,5" reads as 2.5.
            // NumberStyles.Float accepts no thousands separators.
            if (!double.TryParse(number.Replace(Constants.Separators.BadDecimalSeparator, Constants.Separators.DecimalSeparator), System.Globalization.NumberStyles.Float, Constants.Separators.FormatProvider, out result))
                { throw new Exception(ErrorMessage); }
            return result;
        }
    }
}
