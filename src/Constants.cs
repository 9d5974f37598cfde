/*
 * Holds program-wide numeric tolerances, the default stiffness matrix order and the kind enums. It
 * also holds a pair of decimal separators tied to a fixed culture, which the parsing code uses to
 * turn a comma into the expected decimal point before parsing.
 */
namespace NORRONEX.Solvitra
{
    public class Constants
    {
        /*<summary>
        Name of the file in which the error will be saved.
        </summary>*/
        public const string errorFile = "error.out";
        public const double SMALL = 1.0e-10;
        public const double ZERO = 1.0e-20;
        public const double ZEROITER = 1.0e-10;
        public const double INFINITY = double.PositiveInfinity;
        public const int DEFAULT_STIFFNESS_MATRIX_ORDER = 6;

        public static class Separators
        {
            public static string DecimalSeparator;
            public static string BadDecimalSeparator; // not detected by system, but it Is used
            public static System.Globalization.CultureInfo FormatProvider;
            /// <summary>
            /// Runs once, before the first use of Separators. Because the provider is always en-US,
            /// DecimalSeparator becomes "." and the else branch sets BadDecimalSeparator to ",",
            /// whatever the culture of the machine.
            /// </summary>
            static Separators()
            {
                FormatProvider = new System.Globalization.CultureInfo("en-US");
                DecimalSeparator = Constants.Separators.FormatProvider.NumberFormat.NumberDecimalSeparator;
                if (DecimalSeparator == ",")
                {
                    BadDecimalSeparator = ".";
                }
                else
                {
                    BadDecimalSeparator = ",";
                }
            }
        }

        public enum EStuctKind { Matrix, Inclusion, Tow, Result, Empty };
        public enum EProblemKind { Heat, Elasticity, Empty };
        public enum EMaterialKind { Isotropic, Orthotropic, Anisotropic, FullyAnisotropic };
        public enum EInclusionKind { Sphere, Cylinder, EllipticCylinder, PennyShape, Ellipsoid, Empty };
    }
}
