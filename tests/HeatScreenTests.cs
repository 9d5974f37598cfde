/*
 * Checks ucHomoHeat with a matrix of conductivity 1 holding one sphere of conductivity 10 at
 * volume fraction 0.2. Methods 0 to 2 must print a diagonal "Effective conductivity" equal to the
 * expected value, with zero off-diagonal entries. A separate test checks that switching to
 * Self-consistent after a second inclusion has been added keeps only the first.
 */
using NORRONEX.Solvitra.heat.controls;
using Xunit;

namespace NORRONEX.Solvitra.Tests
{
    public class HeatScreenTests
    {
        // matrix k = 1, one sphere with k = 10 and ci = 0.2
        private static ucHomoHeat SphereInMatrix()
        {
            ucHomoHeat screen = new ucHomoHeat();
            Screen.Type(Screen.Field<ucMaterial>(screen, "ucMaterial1"), "dtbHC00", 1);
            Screen.Click(screen, "btnAdd");
            ucThermo inclusion = Screen.Field<ucThermo>(screen, "ucTermo1");
            Screen.Type(inclusion, "dtbCi", 0.2);
            Screen.Type(Screen.Field<ucMaterial>(inclusion, "ucMaterial1"), "dtbHC00", 10);
            return screen;
        }

        /// <summary>
        /// Worked through: b = (10 − 1)/(10 + 2) = 0.75, so Dilute gives 1 + 3·0.2·0.75 = 1.45.
        /// Maxwell-Garnett gives (1 + 2·0.2·0.75)/(1 − 0.2·0.75) = 1.3/0.85 ≈ 1.529.
        /// </summary>
        [Theory]
        [InlineData(0, 1.450)] // Dilute: 1 + 3 f b, b = (ki - km) / (ki + 2 km)
        [InlineData(1, 1.529)] // Mori-Tanaka: Maxwell-Garnett
        [InlineData(2, 1.679)] // Self-consistent: Bruggeman
        public void CalculatePrintsTheEffectiveConductivity(int method, double k)
        {
            ucHomoHeat screen = SphereInMatrix();
            Screen.Choose(screen, method);
            Screen.Click(screen, "btnCalculate");

            double[][] result = Screen.Printed(screen, "Effective conductivity");
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    Assert.Equal(i == j ? k : 0, result[i][j], 3);
                }
            }
        }

        [Fact]
        public void SelfConsistentKeepsOnlyTheFirstInclusion()
        {
            ucHomoHeat screen = SphereInMatrix();
            Screen.Click(screen, "btnAdd");
            Screen.Choose(screen, 2);

            // Choosing method 2 drops the second, blank inclusion. The first stays with its
            // fraction 0.2 and its default name, and the refusal is logged.
            Assert.Single(screen.InclusionList);
            Assert.Equal(0.2, screen.InclusionList[0].VolFrac);
            Assert.Equal("new inclusion", screen.InclusionList[0].name);
            Assert.Contains("Only one inclusion supported!!!", Screen.Log(screen));
        }
    }
}
