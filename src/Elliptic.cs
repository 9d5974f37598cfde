/*
 * Computes complete and incomplete elliptic integrals of the first and second kind for a parameter
 * m. The complete integrals evaluate two polynomials in the complementary parameter 1 - m and
 * combine them with a logarithm. The incomplete integrals take whole multiples of pi from the
 * amplitude and count them through the complete integral. They evaluate what remains with an
 * arithmetic-geometric mean iteration that stops at machineepsilon.
 */
using System;

namespace NORRONEX.Solvitra
{
    class Elliptic
    {
        /// <summary>
        /// Serves as the cutoff below which K uses only its constant terms, and as the stopping
        /// test of both mean iterations.
        /// </summary>
        private const double machineepsilon = 5E-16;

        /// <summary>
        /// Rounds toward negative infinity, so a negative amplitude gives a negative count, for
        /// example -1.0 gives -1.
        /// </summary>
        private static int ifloor(double x)
        {
            return (int)Math.Floor(x);
        }

        /// <summary>
        /// Passes the complementary parameter on. For m = 1 that is 0, which takes the log branch
        /// and returns positive infinity.
        /// </summary>
        public static double ellipticintegralk(double m)
        {
            return ellipticintegralkhighprecision(1-m);
        }

        public static double ellipticintegralkhighprecision(double m1)
        {
            double result;
            // For a tiny m1 every higher polynomial term vanishes, so only the constant terms
            // 1.386... and 0.5 of k1 and k2 are kept.
            if (m1 <= machineepsilon)
            {
                result = 1.3862943611198906 - 0.5 * Math.Log(m1);
            }
            else
            {
                // Horner evaluation of two polynomials in m1; the result is k1(m1) -
                // k2(m1)*ln(m1).
                double k1 = 0.00013798286460627325;
                k1 = k1 * m1 + 0.002280257240058756;
                k1 = k1 * m1 + 0.007974040132204152;
                k1 = k1 * m1 + 0.00985821379021226;
                k1 = k1 * m1 + 0.006874896874499499;
                k1 = k1 * m1 + 0.006189010336376876;
                k1 = k1 * m1 + 0.008790782739527438;
                k1 = k1 * m1 + 0.014938044891680526;
                k1 = k1 * m1 + 0.0308851465246712;
                k1 = k1 * m1 + 0.09657359028116902;
                k1 = k1 * m1 + 1.3862943611198906;
                double k2 = 2.940789550485985E-05;
                k2 = k2 * m1 + 0.0009141847238659173;
                k2 = k2 * m1 + 0.005940583037531678;
                k2 = k2 * m1 + 0.01548505166497624;
                k2 = k2 * m1 + 0.023908960271592488;
                k2 = k2 * m1 + 0.030120471522760404;
                k2 = k2 * m1 + 0.037377431417382326;
                k2 = k2 * m1 + 0.04882803475709983;
                k2 = k2 * m1 + 0.07031249969639575;
                k2 = k2 * m1 + 0.12499999999987083;
                k2 = k2 * m1 + 0.5;

                result = k1 - k2 * Math.Log(m1);
            }
            return result;
        }

        public static double incompleteellipticintegralk(double phi, double m)
        {
            double c1 = 1.5707963267948966;
            if (m == 0) { return phi; }
            else
            {
                double result;
                double a = 1 - m;
                // Here m is 1, and the integral has the closed form ln(tan(pi/4 + phi/2)).
                if (a == 0) { return Math.Log(Math.Tan(0.5 * (c1 + phi))); }
                else
                {
                    double ai, b, e, t;
                    double h = phi;
                    int j, s, d;
                    // Rounds the count of pi/2 steps up to an even number, so that h moves by
                    // whole multiples of pi. For phi = 2.0: floor(1.27) = 1, rounded to 2, so h =
                    // 2.0 - pi = -1.14; its sign is then folded into d.
                    int m1 = ifloor(h / c1);
                    if (m1 % 2 != 0) { m1 += 1; }
                    if (m1 != 0)
                    {
                        ai = ellipticintegralk(1 - a);
                        h -= m1 * c1;
                    }
                    else { ai = 0; }
                    if (h < 0) { h = -h; d = -1; }
                    else { d = 0; }
                    b = Math.Sqrt(a);
                    t = Math.Tan(h);
                    // A tangent above 10 is swapped for the complementary amplitude
                    // atan(1/(sqrt(1-m)*tan h)), and the result is taken as K minus the recursive
                    // value. ai is computed here only if the reduction above skipped it.
                    if (Math.Abs(t) > 10)
                    {
                        e = 1 / (b * t);
                        if (Math.Abs(e) < 10)
                        {
                            e = Math.Atan(e);
                            if (m1 == 0) { ai = ellipticintegralk(1 - a); }
                            result = ai - incompleteellipticintegralk(e, m);
                            if (d < 0) { result = -result; }
                            return result + m1 * ai;
                        }
                    }
                    // Reuses a, b and e as the arithmetic mean, the geometric mean and their half
                    // difference, starting from 1, sqrt(1-m) and sqrt(m). j doubles each step, and
                    // s adds pi so that h stays continuous when atan wraps.
                    a = 1;
                    e = Math.Sqrt(m);
                    j = 1;
                    s = 0;
                    while (Math.Abs(e / a) > machineepsilon)
                    {
                        result = b / a;
                        h = h + Math.Atan(t * result) + s * Math.PI;
                        s = (int)Math.Truncate((h + c1) / (Math.PI));
                        t = t * (1 + result) / (1 - result * t * t);
                        e = 0.5 * (a - b);
                        result = Math.Sqrt(a * b);
                        a = 0.5 * (a + b);
                        b = result;
                        j += j;
                    }
                    // The final amplitude divided by the doubled step count and the limit of the
                    // mean gives the reduced integral. Sign and whole periods are then restored.
                    result = (Math.Atan(t) + s * Math.PI) / (j * a);
                    if (d < 0) { result = -result; }

                    return result + m1 * ai;

                }
            }
        }

        public static double ellipticintegrale(double m)
        {
            // The negated test also rejects NaN.
            if (!(m >= 0 && m <= 1))
            {
                throw new System.Exception("Elliptic: ellipticintegrale");
            }
            else
            {
                m = 1 - m;
                // An early return gives E(1) = 1, because the log term would otherwise compute 0 *
                // ln(0) = NaN.
                if (m == 0) { return 1; }
                double result;
                double k1 = 0.0001535525773010133;
                k1 = k1 * m + 0.0025088849216360204;
                k1 = k1 * m + 0.008687868165658896;
                k1 = k1 * m + 0.010735094905607619;
                k1 = k1 * m + 0.007773954925167871;
                k1 = k1 * m + 0.007583952894135147;
                k1 = k1 * m + 0.011568843681057412;
                k1 = k1 * m + 0.021831799601555724;
                k1 = k1 * m + 0.05680519456178606;
                k1 = k1 * m + 0.44314718056099084;
                k1 = k1 * m + 1.0;
                double k2 = 3.2795489857648585E-05;
                k2 = k2 * m + 0.0010096279267935672;
                k2 = k2 * m + 0.006506094899769275;
                k2 = k2 * m + 0.016886216399331133;
                k2 = k2 * m + 0.026176974245449364;
                k2 = k2 * m + 0.03348339048882249;
                k2 = k2 * m + 0.04271809265189315;
                k2 = k2 * m + 0.0585936634471101;
                k2 = k2 * m + 0.09374999971976443;
                k2 = k2 * m + 0.2499999999998883;
                result = k1 - k2 * m * Math.Log(m);
                return result;
            }
        }

        public static double incompleteellipticintegrale(double phi, double m)
        {
            double c1 = 1.5707963267948966;
            if (m == 0) { return phi; }
            else
            {
                double result,b, e, t, ta, ai;
                double h = phi; double kk;
                int j,s;
                int m1 = ifloor(h / c1);
                if (m1 % 2 != 0) { m1 += 1; }
                h -= m1 * c1;
                int mm;
                if (h < 0) { h = -h; mm = -1; }
                else { mm = 1; }
                b = 1 - m;
                kk = ellipticintegrale(m);

                // Here m is 1, and E(phi) is sin(phi) per reduced period plus m1 times E.
                if (b == 0)
                {
                    result = Math.Sin(h);
                    if (mm < 0) { result = -result; }
                    return result + m1 * kk;
                }
                ta = Math.Tan(h);
                e = Math.Sqrt(b);
                // A large tangent is handled as in the first-kind routine, through E - E(t) +
                // m*sin(h)*sin(t).
                if (Math.Abs(ta) > 10)
                {
                    t = 1 / (e * ta);
                    if (Math.Abs(t) < 10)
                    {
                        t = Math.Atan(t);
                        result = kk + m * Math.Sin(h) * Math.Sin(t) - incompleteellipticintegrale(t, m);
                        if (mm < 0) { result = -result; }
                        return result + m1 * kk;
                    }
                }
                ai = Math.Sqrt(m);
                b = 1.0;
                j = 1;
                t = 0.0;
                s = 0;
                // Runs the same mean iteration as the first kind and also adds each half
                // difference times sin(h) into t.
                while (Math.Abs(ai / b) > machineepsilon)
                {
                    result = e / b;
                    h = h + Math.Atan(ta * result) + s * Math.PI;
                    s = (int)Math.Truncate((h + c1) / (Math.PI));
                    ta = ta * (1 + result) / (1 - result * ta * ta);
                    ai = 0.5 * (b - e);
                    result = Math.Sqrt(b * e);
                    b = 0.5 * (b + e);
                    e = result;
                    j += j;
                    t+= ai * Math.Sin(h);
                }
                // Scales the first-kind amplitude term by E/K and adds the accumulated sine sum.
                result = kk / ellipticintegralk(m);
                result *= (Math.Atan(ta) + s * Math.PI) / (j * b);
                result += t;
                if (mm < 0) { result = -result; }
                return result + m1 * kk;
            }
        }
    }
}
