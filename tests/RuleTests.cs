/*
 * Checks the rules the calculations rest on with xUnit facts: closed-form Eshelby tensors for heat
 * and elasticity, how constituents are sorted into material kinds by the pattern of their tensor,
 * that rotating an inclusion or copying a tow keeps Mori-Tanaka results consistent, and the
 * Tensor, DataXY and LogFile helpers. Axes builds the three-entry tensor of ellipsoid semi-axes
 * that the Eshelby checks pass in. The facts share no state, since each one builds its own
 * matrices, inclusions and tensors.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using Xunit;

namespace NORRONEX.Solvitra.Tests
{
    // the rules the calculations rest on
    public class RuleTests
    {
        /// <summary>
        /// Packs three semi-axis lengths into a tensor of length 3 in the order given;
        /// double.PositiveInfinity stands for an infinitely long axis.
        /// </summary>
        private static Tensor Axes(double a1, double a2, double a3)
        {
            Tensor axes = new Tensor(3);
            axes[0] = a1;
            axes[1] = a2;
            axes[2] = a3;
            return axes;
        }

        [Fact]
        public void HeatEshelbyTensor()
        {
            // The diagonal factors of an ellipsoid sum to one: a sphere splits them evenly at 1/3
            // each, a cylinder infinite along z gives 1/2, 1/2 and 0, and the shortest axis of a
            // 1:2:3 ellipsoid takes the largest share.
            Tensor sphere = heat.Inclusion.GetEshelbyTensor(Axes(1, 1, 1));
            Tensor cylinder = heat.Inclusion.GetEshelbyTensor(Axes(1, 1, double.PositiveInfinity));
            Tensor ellipsoid = heat.Inclusion.GetEshelbyTensor(Axes(1, 2, 3));

            Assert.Equal(new[] { 1 / 3.0, 1 / 3.0, 1 / 3.0 }, new[] { sphere[0, 0], sphere[1, 1], sphere[2, 2] });
            Assert.Equal(new[] { 0.5, 0.5, 0 }, new[] { cylinder[0, 0], cylinder[1, 1], cylinder[2, 2] });
            // The third argument is the number of decimal places compared, so the trace must equal
            // 1 to ten places.
            Assert.Equal(1, ellipsoid[0, 0] + ellipsoid[1, 1] + ellipsoid[2, 2], 10);
            Assert.True(ellipsoid[0, 0] > ellipsoid[1, 1] && ellipsoid[1, 1] > ellipsoid[2, 2]);
            // Axes aligned with the coordinate frame leave no off-diagonal coupling.
            Assert.True(ellipsoid.IsDiagonal);
        }

        [Fact]
        public void ElasticEshelbyTensor()
        {
            double nu = 0.3;
            Tensor sphere = elasticity.Inclusion.GetEshelbyTensorIso(Axes(1, 1, 1), nu);

            // Closed-form sphere values in Voigt positions; with nu = 0.3 they are 5.5 / 10.5 ≈
            // 0.524 for S_3333, 0.5 / 10.5 ≈ 0.048 for S_1122, and 5 / 10.5 ≈ 0.476 at [4, 4],
            // which holds twice the tensor shear term.
            Assert.Equal((7 - 5 * nu) / (15 * (1 - nu)), sphere[2, 2], 12);
            Assert.Equal((5 * nu - 1) / (15 * (1 - nu)), sphere[0, 1], 12);
            Assert.Equal(2 * (4 - 5 * nu) / (15 * (1 - nu)), sphere[4, 4], 12);
            // For a sphere the normal and shear parts stay uncoupled, so this entry is exactly
            // zero.
            Assert.Equal(0, sphere[0, 3]);

            // a general ellipsoid in an isotropic matrix: the numerical integration agrees with the closed form
            Tensor stiffness = Tensor.StiffnessMatrix(1, nu).Conversion2ndTo4thOrderStiffness();
            Tensor iso = elasticity.Inclusion.GetEshelbyTensorIso(Axes(1, 3, 2), nu);
            // The numerical route takes the full fourth-order stiffness built from the same
            // isotropic constants, and all 36 entries need only agree to three decimal places.
            Tensor aniso = elasticity.Inclusion.GetEshelbyTensorAniso(Axes(1, 3, 2), stiffness, 15, 40);
            for (int i = 0; i < 6; i++)
            {
                for (int j = 0; j < 6; j++)
                {
                    Assert.Equal(iso[i, j], aniso[i, j], 3);
                }
            }
        }

        [Fact]
        public void HeatMaterialKind()
        {
            // A symmetric conductivity with equal diagonal entries and an off-diagonal 0.5 couples
            // x and y, and that is classed as Anisotropic.
            Tensor conductivity = new Tensor(3, 3);
            conductivity[0, 0] = conductivity[1, 1] = conductivity[2, 2] = 2;
            conductivity[0, 1] = conductivity[1, 0] = 0.5;

            // One value, three values and a full tensor give Isotropic, Orthotropic and
            // Anisotropic in turn.
            Assert.Equal(Constants.EMaterialKind.Isotropic, new heat.Constituent(2).MaterialKind);
            Assert.Equal(Constants.EMaterialKind.Orthotropic, new heat.Constituent(1, 2, 3).MaterialKind);
            Assert.Equal(Constants.EMaterialKind.Anisotropic, new heat.Constituent(conductivity).MaterialKind);
            // Making [1, 0] differ from [0, 1] breaks the symmetry, which moves the class to
            // FullyAnisotropic.
            conductivity[1, 0] = 0.3;
            Assert.Equal(Constants.EMaterialKind.FullyAnisotropic, new heat.Constituent(conductivity).MaterialKind);
        }

        [Fact]
        public void ElasticMaterialKind()
        {
            Tensor stiffness = Tensor.StiffnessMatrix(1, 0.3);
            Assert.Equal(Constants.EMaterialKind.Isotropic, new elasticity.Constituent(stiffness).MaterialKind);
            stiffness[3, 3] = stiffness[4, 4] = stiffness[5, 5] = 0.3; // cubic: shear not E / 2(1 + nu)
            Assert.Equal(Constants.EMaterialKind.Orthotropic, new elasticity.Constituent(stiffness).MaterialKind);
            // A symmetric coupling between normal and shear terms makes the stiffness Anisotropic;
            // changing only [0, 3] to 0.2 afterwards leaves the matrix unsymmetric, which counts
            // as FullyAnisotropic.
            stiffness[0, 3] = stiffness[3, 0] = 0.1;
            Assert.Equal(Constants.EMaterialKind.Anisotropic, new elasticity.Constituent(stiffness).MaterialKind);
            stiffness[0, 3] = 0.2;
            Assert.Equal(Constants.EMaterialKind.FullyAnisotropic, new elasticity.Constituent(stiffness).MaterialKind);
        }

        // an inclusion long in x turned by alpha = 90 degrees about z is the one long in y
        [Fact]
        public void RotatedInclusionGivesTheRotatedResult()
        {
            heat.Matrix heatMatrix = new heat.Matrix(1);
            heat.Inclusion heatTurned = new heat.Inclusion(3, 1, 1, 10, 0.2);
            heatTurned.EulerAngles[0] = Math.PI / 2;
            Tensor turned = heat.MT.MT_routine(heatMatrix, new List<heat.Inclusion> { heatTurned }, 1);
            Tensor along = heat.MT.MT_routine(heatMatrix, new List<heat.Inclusion> { new heat.Inclusion(1, 3, 1, 10, 0.2) }, 1);

            // The long axis must raise the y component by more than 0.5 over x, so the equality
            // below cannot hold just because orientation has no effect.
            Assert.True(along[1, 1] > along[0, 0] + 0.5);
            for (int i = 0; i < 3; i++)
            {
                // For heat only the diagonal is compared, to ten places.
                Assert.Equal(along[i, i], turned[i, i], 10);
            }

            elasticity.Matrix elasticMatrix = new elasticity.Matrix(1, 0.3);
            elasticity.Inclusion elasticTurned = new elasticity.Inclusion(3, 1, 1, 10, 0.2, 0.2);
            elasticTurned.EulerAngles[0] = Math.PI / 2;
            turned = elasticity.MT.MT_routine(elasticMatrix, new List<elasticity.Inclusion> { elasticTurned }, 1);
            along = elasticity.MT.MT_routine(elasticMatrix, new List<elasticity.Inclusion> { new elasticity.Inclusion(1, 3, 1, 10, 0.2, 0.2) }, 1);

            // The same guard for elasticity, after which the whole 6 by 6 result is compared entry
            // by entry.
            Assert.True(along[1, 1] > along[0, 0] + 0.3);
            for (int i = 0; i < 6; i++)
            {
                for (int j = 0; j < 6; j++)
                {
                    Assert.Equal(along[i, j], turned[i, j], 10);
                }
            }
        }

        // Mori-Tanaka for one inclusion turns its stiffness as the list form does
        [Fact]
        public void SingleInclusionMoriTanakaTurnsTheInclusionStiffness()
        {
            elasticity.Matrix matrix = new elasticity.Matrix(1, 0.3);
            elasticity.Inclusion fibre = new elasticity.Inclusion(3, 1, 1, Tensor.StiffnessMatrix(20, 5, 5, 0.2, 0.2, 0.3, 2, 3, 3), 0.2);
            // An orthotropic fibre with a nonzero second Euler angle makes the comparison depend
            // on the single-inclusion overload turning the stiffness the same way the list
            // overload does.
            fibre.EulerAngles[1] = 0.5;
            Tensor single = elasticity.MT.MT_routine(matrix, fibre, 1);
            Tensor list = elasticity.MT.MT_routine(matrix, new List<elasticity.Inclusion> { fibre }, 1);

            for (int i = 0; i < 6; i++)
            {
                for (int j = 0; j < 6; j++)
                {
                    Assert.Equal(list[i, j], single[i, j], 10);
                }
            }
        }

        // a copied tow keeps its unit cell and histogram, so Mori-Tanaka gives the same result for it
        [Fact]
        public void CopiedTowGivesTheSameResult()
        {
            DataXY histogram = new DataXY(new[] { 0.0, 0.3 }, new[] { 0.5, 0.5 });
            // Both tows share one histogram object, assigned through an initializer after
            // construction.
            elasticity.Tow elasticTow = new elasticity.Tow(2, 1, 0, 0, new elasticity.Inclusion(1, 1, double.PositiveInfinity, 10, 0.2, 0.3)) { histogram = histogram };
            heat.Tow heatTow = new heat.Tow(2, 1, 0, 0, new heat.Inclusion(1, 1, double.PositiveInfinity, 10, 0.3)) { histogram = histogram };
            // Both settings of the harmonic-function flag are run, and for each one the tow built
            // by the copy constructor must give the same components as the original, for both
            // physics.
            foreach (bool harmonicFunction in new[] { true, false })
            {
                Tensor original = elasticity.MT.MT_routine(new elasticity.Matrix(1, 0.3), elasticTow, 1, "twoPhase", harmonicFunction);
                Tensor copy = elasticity.MT.MT_routine(new elasticity.Matrix(1, 0.3), new elasticity.Tow(elasticTow), 1, "twoPhase", harmonicFunction);
                Assert.Equal(original[0, 0], copy[0, 0], 10);
                Assert.Equal(original[4, 4], copy[4, 4], 10);

                original = heat.MT.MT_routine(new heat.Matrix(1), heatTow, 1, "twoPhase", harmonicFunction);
                copy = heat.MT.MT_routine(new heat.Matrix(1), new heat.Tow(heatTow), 1, "twoPhase", harmonicFunction);
                Assert.Equal(original[0, 0], copy[0, 0], 10);
                Assert.Equal(original[2, 2], copy[2, 2], 10);
            }
        }

        [Fact]
        public void TensorRoutines()
        {
            // symmetric random tensors of order 3 and 4
            Tensor third = new Tensor(3, 3, 3);
            // The last argument asks for a symmetric fill; the check only swaps the first two
            // indices.
            Tensor.randomize(third, 1, 2, true);
            Assert.Equal(third[0, 1, 2], third[1, 0, 2]);
            Tensor fourth = new Tensor(3, 3, 3, 3);
            Tensor.randomize(fourth, 1, 2, true);
            Assert.Equal(fourth[0, 1, 2, 2], fourth[1, 0, 2, 2]);

            // the static inverse inverts its argument
            Tensor matrix = new Tensor(2, 2);
            matrix[0, 0] = 2;
            matrix[1, 1] = 4;
            matrix[0, 1] = matrix[1, 0] = 1;
            // The static inverse works in place: for [[2, 1], [1, 4]] the determinant is 7, so the
            // inverse is [[4, -1], [-1, 2]] / 7, read back from the same tensor.
            Tensor.inverse(matrix);
            Assert.Equal(4 / 7.0, matrix[0, 0], 12);
            Assert.Equal(-1 / 7.0, matrix[0, 1], 12);

            // a compliance tensor coupling normal and shear strain gives a symmetric matrix: 2 S_2311 on both sides
            Tensor compliance = new Tensor(3, 3, 3, 3);
            compliance[0, 0, 0, 0] = 1;
            // Setting all four index orders of the coupling term keeps both symmetries; the Voigt
            // entry [0, 3] then collects 0.1 + 0.1 = 0.2, and [3, 0] must match it.
            compliance[0, 0, 1, 2] = compliance[0, 0, 2, 1] = compliance[1, 2, 0, 0] = compliance[2, 1, 0, 0] = 0.1;
            Tensor voigt = compliance.Conversion4thTo2ndOrderCompliance();
            Assert.Equal(0.2, voigt[0, 3], 12);
            Assert.Equal(0.2, voigt[3, 0], 12);
        }

        [Fact]
        public void DataSpacingAndCopy()
        {
            // A spacing of 0.1 throughout is equidistant, while gaps of 0.1 then 0.2 are not.
            Assert.True(new DataXY(new[] { 0.0, 0.1, 0.2, 0.3 }, new[] { 1.0, 2, 3, 4 }).IsEquidistant);
            Assert.False(new DataXY(new[] { 0.0, 0.1, 0.3 }, new[] { 1.0, 2, 3 }).IsEquidistant);
            // A single point has no spacing, so it is not equidistant and DeltaX is NaN;
            // Assert.Equal counts NaN as equal to NaN.
            Assert.False(new DataXY(new[] { 0.0 }, new[] { 1.0 }).IsEquidistant);
            Assert.Equal(double.NaN, new DataXY(new[] { 0.0 }, new[] { 1.0 }).DeltaX);

            DataXY measured = new DataXY(new[] { 0.0 }, new[] { 1.0 }) { color = Color.DarkBlue };
            // The copy constructor carries the display colour over.
            Assert.Equal(Color.DarkBlue, new DataXY(measured).color);
        }

        [Fact]
        public void LogFileHoldsWhatWasWritten()
        {
            string file = Path.GetTempFileName();
            using (LogFile log = new LogFile(file))
            {
                log.WriteLine("line");
                // The file is read while the log still holds it open, so the reader shares
                // read-write access, and the text must already be on disk after WriteLine, before
                // the log is disposed.
                using (StreamReader reader = new StreamReader(new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    Assert.Equal("line" + Environment.NewLine, reader.ReadToEnd());
                }
            }
            // Deletion comes after the using block, so the log has released the file first.
            File.Delete(file);
        }
    }
}
