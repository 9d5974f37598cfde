/*
 * Drives ucHomoElasticity as a user would. The tests type stiffness entries and volume fractions
 * into named boxes, add inclusions, choose a method by index and read the printed "Effective
 * stiffness matrix" back as rows. One test checks each method's result for a stiff inclusion in a
 * softer matrix. The other checks that turning a fibre by a quarter turn swaps the x and z rows
 * and columns of the self-consistent result.
 */
using System.Globalization;
using System.Windows.Forms;
using NORRONEX.Solvitra.elasticity.controls;
using Xunit;

namespace NORRONEX.Solvitra.Tests
{
    public class ElasticityScreenTests
    {
        // types the stiffness of E and nu into the upper triangle of the 6x6 boxes
        internal static void TypeStiffness(ucMaterial_aniso material, double E, double nu)
        {
            // Only entries with j ≥ i are typed, 21 boxes named like dtbL01 for row 0, column 1.
            // The "R" format in the invariant culture gives text that parses back to the same
            // double.
            Tensor stiffness = Tensor.StiffnessMatrix(E, nu);
            for (int i = 0; i < 6; i++)
            {
                for (int j = i; j < 6; j++)
                {
                    Screen.Type(material, "dtbL" + i + j, stiffness[i, j].ToString("R", CultureInfo.InvariantCulture));
                }
            }
        }

        /// <summary>
        /// Each row keeps C44 ≈ (C11 − C12)/2, as an isotropic result does: (1.733 − 0.698)/2 ≈
        /// 0.518, and (1.807 − 0.719)/2 = 0.544. For Mori-Tanaka, (1.807 + 2·0.719)/3 ≈ 1.082.
        /// </summary>
        [Theory]
        [InlineData(0, 1.733, 0.698, 0.518)] // Dilute
        [InlineData(1, 1.807, 0.719, 0.544)] // Mori-Tanaka: bulk modulus (C11 + 2 C12) / 3 on the Hashin-Shtrikman lower bound
        [InlineData(2, 1.878, 0.732, 0.573)] // Self-consistent
        public void CalculatePrintsTheEffectiveStiffness(int method, double c11, double c12, double c44)
        {
            ucHomoElasticity screen = new ucHomoElasticity();
            TypeStiffness(Screen.Field<ucMaterial_aniso>(screen, "ucMaterial1"), 1, 0.3);
            Screen.Click(screen, "btnAdd");
            ucInclusion inclusion = Screen.Field<ucInclusion>(screen, "ucInclusion1");
            Screen.Type(inclusion, "dtbCi", 0.2);
            TypeStiffness(Screen.Field<ucMaterial_aniso>(inclusion, "ucMaterial1"), 10, 0.2);
            Screen.Choose(screen, method);
            Screen.Click(screen, "btnCalculate");

            double[][] result = Screen.Printed(screen, "Effective stiffness matrix");
            // All checks are to three decimals: C11 = C33, C12 = C23, C44 = C66, and the
            // normal-shear coupling C14 is zero.
            Assert.Equal(c11, result[0][0], 3);
            Assert.Equal(c11, result[2][2], 3);
            Assert.Equal(c12, result[0][1], 3);
            Assert.Equal(c12, result[1][2], 3);
            Assert.Equal(c44, result[3][3], 3);
            Assert.Equal(c44, result[5][5], 3);
            Assert.Equal(0, result[0][3], 3);
        }

        // matrix with a sphere and a fibre whose second Euler angle is beta; Self-consistent
        private static double[][] SelfConsistentWithFibre(double beta)
        {
            ucHomoElasticity screen = new ucHomoElasticity();
            TypeStiffness(Screen.Field<ucMaterial_aniso>(screen, "ucMaterial1"), 1, 0.3);
            ucInclusion inclusion = Screen.Field<ucInclusion>(screen, "ucInclusion1");
            // Each btnAdd is followed by typing into the same editor, so the values go to the
            // inclusion just added. The cylinder shape and the angle set after the loop apply to
            // the second inclusion, the one with 0.1.
            foreach (double ci in new[] { 0.2, 0.1 })
            {
                Screen.Click(screen, "btnAdd");
                Screen.Type(inclusion, "dtbCi", ci);
                TypeStiffness(Screen.Field<ucMaterial_aniso>(inclusion, "ucMaterial1"), 10, 0.2);
            }
            Screen.Field<RadioButton>(inclusion, "rbCylinder").Checked = true;
            Screen.Type(inclusion, "dtbTheta", beta);
            Screen.Choose(screen, 2);
            Screen.Click(screen, "btnCalculate");
            return Screen.Printed(screen, "Effective stiffness matrix");
        }

        [Fact]
        public void SelfConsistentTurnsARotatedFibre()
        {
            double[][] alongZ = SelfConsistentWithFibre(0);
            // The angle is typed to nine decimals, and the results are compared to three.
            double[][] alongX = SelfConsistentWithFibre(1.570796327); // pi / 2 as a user types it

            // In Voigt order (xx, yy, zz, yz, xz, xy), swapping x and z maps 0↔2 and 3↔5, while 1
            // and 4 stay in place.
            int[] swapXZ = { 2, 1, 0, 5, 4, 3 };
            Assert.Equal(3.0510, alongZ[2][2], 3);
            for (int i = 0; i < 6; i++)
            {
                for (int j = 0; j < 6; j++)
                {
                    Assert.Equal(alongZ[swapXZ[i]][swapXZ[j]], alongX[i][j], 3);
                }
            }
        }
    }
}
