using System;

namespace NORRONEX.Solvitra
{
    /// <summary>
    /// Holds Gauss rules that fill caller-allocated order-1 tensors in place; the node count comes
    /// from the length of those tensors.
    /// </summary>
    class Quadrature
    {
        public Quadrature()
        {
        }

        /*<summary>
        Gauss-Legendre quadrature between a and b - returns the tensors of nodes and weights for the integration.
        </summary>*/
        /*<parameters>
        <para>a - left interval endpoint.</para>
        <para>b - right interval endpoint.</para>
        <para>x - tensor of integration nodes.</para>
        <para>w - tensor of integration weights.</para>
        </parameters>*/
        public static void GauLegF(double a, double b, Tensor x, Tensor w)
        {
            // Both tensors must be order-1 vectors of equal length; that length n is the number of
            // nodes, and both tensors are overwritten.
            if (x.which_order != 1 || w.which_order != 1 || x.how_many_lines != w.how_many_lines) { throw new Exception("GaussQ: GauLegF: wrong tensor!!!"); }

            int i, j, m;
            double t, t1, p1, p2, p3, pp, z, z1;
            int n = x.how_many_lines;
            x.Clear(); w.Clear();

            // Roots are symmetric about zero, so only m = (n+1)/2 are found and then mirrored; for
            // n = 5, m = 3 and the middle node is written twice with the same value.
            m = (n + 1) / 2;
            t1 = 0.5 * (b + a); t = 0.5 * (b - a);
            for (i = 0; i < m; i++)
            {
                z = Math.Cos(Math.PI * (i + 0.75) / (n + 0.5));
                do
                {
                    p1 = 1.0; p2 = 0.0;
                    // After this loop p1 holds the degree-n polynomial at z and p2 the degree n-1
                    // one; the derivative pp needs both.
                    for (j = 0; j < n; j++) { p3 = p2; p2 = p1; p1 = ((2.0 * j + 1.0) * z * p2 - j * p3) / (j + 1); }
                    pp = n * (z * p1 - p2) / (z * z - 1.0);
                    z1 = z; z = z1 - p1 / pp;
                } while (Math.Abs(z - z1) >= Constants.ZEROITER);
                // z starts near 1 and decreases, so the nodes come out in ascending order from a
                // toward b.
                x[i] = t1 - t * z; x[n - 1 - i] = t1 + t * z;
                // Each weight carries the half-length t, so the weights sum to b - a.
                w[i] = 2.0 * t / ((1.0 - z * z) * pp * pp); w[n - 1 - i] = w[i];
            }
        }

        /*<summary>
        Gauss-Hermite quadrature between - Infinity and Infinity - returns the tensors of nodes and weights for the integration.
        </summary>*/
        /*<parameters>
        <para>x - tensor of integration nodes.</para>
        <para>w - tensor of integration weights.</para>
        </parameters>*/
        void GauHerQ(Tensor x, Tensor w)
        {
            if (x.which_order != 1 || w.which_order != 1 || x.how_many_lines != w.how_many_lines) { throw new Exception("GaussQ: GauLegF: wrong tensor!!!"); }

            int n = x.how_many_lines;
            int i, j, m;
            double p1, p2, p3, pp, z, z1;
            double pim4 = Math.Pow(Math.PI, -0.25); z = 0.0;

            for (m = (n + 1) / 2, i = 1; i <= m; i++)
            {
                // From the third root on, the starting guess is built from roots already stored in
                // x, so the roots must be found in this order.
                if (i == 1) { z = Math.Sqrt(2 * n + 1) - 1.85575 * Math.Pow(2 * n + 1, -0.16667); }
                else if (i == 2) { z -= 1.14 * Math.Pow(n, 0.426) / z; }
                else if (i == 3) { z = 1.86 * z - 0.86 * x[0]; }
                else if (i == 4) { z = 1.91 * z - 0.91 * x[1]; }
                else { z = 2.0 * z - x[i - 3]; }

                do
                {
                    p1 = pim4; p2 = 0.0;
                    for (j = 1; j <= n; j++) { p3 = p2; p2 = p1; p1 = z * Math.Sqrt(2.0 / j) * p2 - Math.Sqrt(Convert.ToDouble(j - 1) / j) * p3; }
                    pp = Math.Sqrt(2 * n) * p2;
                    z1 = z; z = z1 - p1 / pp;
                } while (Math.Abs(z - z1) >= Constants.ZEROITER);
                // x is filled from the largest positive root downward, and each root is mirrored
                // as its negative.
                x[i - 1] = z; x[n - i] = -z;
                w[i - 1] = 2.0 / (pp * pp); w[n - i] = w[i - 1];
            }
        }
    }
}
