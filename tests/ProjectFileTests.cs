/*
 * Writes project files, either by hand or through Save.SaveProject, into a temporary file and
 * opens them with a screen's openProject. It then checks what the screen holds: project name,
 * matrix, inclusions with their fractions, semi-axes, Euler angles, material tensors and random
 * orientation. Files for the other physics or with the wrong layout must leave a log message.
 * Saved projects must reopen with the same printed results.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NORRONEX.Solvitra.elasticity.controls;
using NORRONEX.Solvitra.heat.controls;
using Xunit;

namespace NORRONEX.Solvitra.Tests
{
    // File > Open reads a project file with Load; File > Save... writes the screen's Matrix, InclusionList and ProjectName with Save
    public class ProjectFileTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so every test gets its own file from
        /// Path.GetTempFileName, which Dispose deletes afterwards.
        /// </summary>
        private readonly string _file = Path.GetTempFileName();

        public void Dispose()
        {
            File.Delete(_file);
        }

        // a tensor element as Tensor.ToXml writes it: 3 values of order 1, or a square matrix of order 2
        private static string TensorXml(string name, params double[] values)
        {
            // Three values give an order-1 tensor of 3 lines. Any other count is treated as n×n
            // with n = √count; for example, 36 values give 6 lines and 6 columns.
            int lines = values.Length == 3 ? 3 : (int)Math.Sqrt(values.Length);
            string size = values.Length == 3 ? "<lines>3</lines>" : "<lines>" + lines + "</lines><columns>" + lines + "</columns>";
            string array = string.Concat(values.Select((value, i) =>
            {
                // Order-2 element names join the row and the column: with 9 values, i = 5 gives
                // elem_12. Order 1 uses the plain index.
                string index = values.Length == 3 ? i.ToString() : (i / lines).ToString() + (i % lines);
                return "<elem_" + index + ">" + value.ToString(CultureInfo.InvariantCulture) + "</elem_" + index + ">";
            }));
            return "<tensor name=\"" + name + "\" order=\"" + (values.Length == 3 ? 1 : 2) + "\">" + size + "<array>" + array + "</array></tensor>";
        }

        private static double[] Diagonal(params double[] diagonal)
        {
            int n = diagonal.Length;
            // Entry i lies on row i / n and column i % n. Diagonal(2, 2, 2) gives 9 values, with 2
            // at i = 0, 4 and 8.
            return Enumerable.Range(0, n * n).Select(i => i / n == i % n ? diagonal[i / n] : 0).ToArray();
        }

        private string WriteProject(string tensorName, double[] matrix, double[] inclusion, string attributes = "")
        {
            // The file holds one matrix and one inclusion named fibre, with vol_frac 0.25,
            // semi-axes 3, 1, 1, Euler angles 0, 0.5, 0 and a material tensor under tensorName.
            // attributes is placed inside the inclusion's start tag.
            File.WriteAllText(_file, "<project name=\"Written by hand\"><matrix>" + TensorXml(tensorName, matrix) + "</matrix>"
                + "<inclusion name=\"fibre\"" + attributes + "><vol_frac>0.25</vol_frac>" + TensorXml("semi_axes", 3, 1, 1)
                + TensorXml("Euler_angles", 0, 0.5, 0) + TensorXml(tensorName, inclusion) + "</inclusion></project>");
            return _file;
        }

        [Fact]
        public void OpenProjectFillsTheScreens()
        {
            ucHomoHeat heat = new ucHomoHeat();
            // Heat takes a 3×3 tensor named heat_conduction, and elasticity takes a 6×6 one named
            // stiffness_matrix.
            heat.openProject(this, EventArgs.Empty, WriteProject("heat_conduction", Diagonal(2, 2, 2), Diagonal(10, 10, 10)));

            Assert.Equal("Written by hand", heat.ProjectName);
            Assert.Equal(2, heat.Matrix.HeatConducTensor[1, 1]);
            Assert.Equal("fibre", heat.InclusionList.Single().name);
            Assert.Equal(0.25, heat.InclusionList[0].VolFrac);
            Assert.Equal(3, heat.InclusionList[0].SemiAxes[0]);
            Assert.Equal(0.5, heat.InclusionList[0].EulerAngles[1]);
            Assert.Equal(10, heat.InclusionList[0].HeatConducTensor[2, 2]);

            ucHomoElasticity elasticity = new ucHomoElasticity();
            elasticity.openProject(this, EventArgs.Empty, WriteProject("stiffness_matrix", Diagonal(3, 3, 3, 1, 1, 1), Diagonal(9, 9, 9, 4, 4, 4)));

            Assert.Equal("Written by hand", elasticity.ProjectName);
            Assert.Equal(3, elasticity.Matrix.StiffnessMatrix[2, 2]);
            Assert.Equal("fibre", elasticity.InclusionList.Single().name);
            Assert.Equal(0.25, elasticity.InclusionList[0].VolFrac);
            Assert.Equal(3, elasticity.InclusionList[0].SemiAxes[0]);
            Assert.Equal(0.5, elasticity.InclusionList[0].EulerAngles[1]);
            // In Diagonal(9, 9, 9, 4, 4, 4), entry [5, 5] holds 4.
            Assert.Equal(4, elasticity.InclusionList[0].StiffnessMatrix[5, 5]);
        }

        // an inclusion of random orientation opens as such, and is saved as such again
        [Fact]
        public void RandomOrientationIsKept()
        {
            ucHomoHeat heat = new ucHomoHeat();
            // The attribute must check rbRandom in the editor, and the flag must still be set
            // after a Save and a reopening of the same file.
            heat.openProject(this, EventArgs.Empty, WriteProject("heat_conduction", Diagonal(2, 2, 2), Diagonal(10, 10, 10), " random_orientation=\"true\""));
            Assert.True(Screen.Field<RadioButton>(Screen.Field<ucThermo>(heat, "ucTermo1"), "rbRandom").Checked);
            Save.SaveProject(heat.Matrix, heat.InclusionList, heat.ProjectName, _file);
            heat.openProject(this, EventArgs.Empty, _file);
            Assert.True(heat.InclusionList.Single().RandomOrientation);

            ucHomoElasticity elasticity = new ucHomoElasticity();
            elasticity.openProject(this, EventArgs.Empty, WriteProject("stiffness_matrix", Diagonal(3, 3, 3, 1, 1, 1), Diagonal(9, 9, 9, 4, 4, 4), " random_orientation=\"true\""));
            Assert.True(Screen.Field<RadioButton>(Screen.Field<ucInclusion>(elasticity, "ucInclusion1"), "rbRandom").Checked);
            Save.SaveProject(elasticity.Matrix, elasticity.InclusionList, elasticity.ProjectName, _file);
            elasticity.openProject(this, EventArgs.Empty, _file);
            Assert.True(elasticity.InclusionList.Single().RandomOrientation);
        }

        [Fact]
        public void HeatProjectOnTheElasticityScreenLeavesAClearedProject()
        {
            ucHomoElasticity screen = new ucHomoElasticity();
            Screen.Click(screen, "btnAdd");
            // A 3×3 heat tensor given where stiffness_matrix is expected logs "wrong lines". The
            // screen is left as a cleared project: the inclusion added earlier is gone, the name
            // is the default one and entry [0, 0] is 1.
            screen.openProject(this, EventArgs.Empty, WriteProject("heat_conduction", Diagonal(2, 2, 2), Diagonal(10, 10, 10)));

            Assert.Contains("xml: tensor: 2: wrong lines!!!", Screen.Log(screen));
            Assert.Empty(screen.InclusionList);
            Assert.Equal("New Project", screen.ProjectName);
            Assert.Equal(1, screen.Matrix.StiffnessMatrix[0, 0]);
        }

        /// <summary>
        /// Each row hits one of the three throws in Load.ReadProject: a root other than project, a
        /// child other than matrix or inclusion, and no matrix.
        /// </summary>
        [Theory]
        [InlineData("<solvitra name=\"x\"><matrix/></solvitra>", "xml: project: wrong root element!!!")]
        [InlineData("<project name=\"x\"><tow/></project>", "xml: project: wrong child!!!")]
        [InlineData("<project name=\"x\"></project>", "xml: project: there must be one matrix!!!")]
        public void OtherProjectFilesAreRefused(string project, string message)
        {
            ucHomoHeat screen = new ucHomoHeat();
            File.WriteAllText(_file, project);
            screen.openProject(this, EventArgs.Empty, _file);

            // The log must hold only that message and its line break.
            Assert.Equal(message + "\r\n", Screen.Log(screen));
        }

        // a sphere and a rotated ellipsoid, typed in as a user does
        private static void TypeProject(UserControl screen, object editor)
        {
            // The sphere gets a1 = 2 and the ellipsoid gets a1 = 3, a2 = 2 and theta 0.5.
            // AssertSameProject then expects semi-axes 2, 2, 2 and 3, 2, 1, and an Euler angle of
            // 0.5.
            Screen.Type(screen, "tbxProjectName", "Round trip");
            Screen.Click(screen, "btnAdd");
            Screen.Type(editor, "tbxName", "sphere");
            Screen.Type(editor, "dtbCi", 0.1);
            Screen.Type(editor, "dtbA1", 2);
            Screen.Click(screen, "btnAdd");
            Screen.Type(editor, "tbxName", "ellipsoid");
            Screen.Type(editor, "dtbCi", 0.2);
            Screen.Field<RadioButton>(editor, "rbEllipsoid").Checked = true;
            Screen.Type(editor, "dtbA1", 3);
            Screen.Type(editor, "dtbA2", 2);
            Screen.Type(editor, "dtbTheta", 0.5);
        }

        private static void AssertSameProject(UserControl saved, UserControl opened, string result)
        {
            // Both screens calculate, and their printed tables are compared whole, so any
            // difference in the loaded data shows up in the result.
            Screen.Click(saved, "btnCalculate");
            Screen.Click(opened, "btnCalculate");
            Assert.Equal(Screen.Printed(saved, result), Screen.Printed(opened, result));

            Assert.Equal("Round trip", Screen.Property<string>(opened, "ProjectName"));
            IList inclusions = Screen.Property<IList>(opened, "InclusionList");
            Assert.Equal(new[] { "sphere", "ellipsoid" }, new[] { inclusions[0].ToString(), inclusions[1].ToString() });
            Assert.Equal(0.2, Screen.Property<double>(inclusions[1], "VolFrac"));
            Tensor sphere = Screen.Property<Tensor>(inclusions[0], "SemiAxes");
            Tensor ellipsoid = Screen.Property<Tensor>(inclusions[1], "SemiAxes");
            Assert.Equal(new double[] { 2, 2, 2, 3, 2, 1 }, new[] { sphere[0], sphere[1], sphere[2], ellipsoid[0], ellipsoid[1], ellipsoid[2] });
            Assert.Equal(0.5, Screen.Property<Tensor>(inclusions[1], "EulerAngles")[1]);
        }

        [Fact]
        public void HeatProjectOpensAsItWasSaved()
        {
            ucHomoHeat screen = new ucHomoHeat();
            ucThermo editor = Screen.Field<ucThermo>(screen, "ucTermo1");
            Screen.Type(Screen.Field<ucMaterial>(screen, "ucMaterial1"), "dtbHC00", 2);
            TypeProject(screen, editor);
            // The editor still shows the ellipsoid, so this conductivity of 10 goes to the second
            // inclusion, which is checked after opening.
            Screen.Type(Screen.Field<ucMaterial>(editor, "ucMaterial1"), "dtbHC00", 10);
            Save.SaveProject(screen.Matrix, screen.InclusionList, screen.ProjectName, _file);

            ucHomoHeat opened = new ucHomoHeat();
            opened.openProject(this, EventArgs.Empty, _file);

            AssertSameProject(screen, opened, "Effective conductivity");
            Assert.Equal(10, opened.InclusionList[1].HeatConducTensor[2, 2]);
        }

        // Heat Self-consistent takes one inclusion: a project opened with two is refused, not half computed
        [Fact]
        public void HeatSelfConsistentRefusesAnOpenedSecondInclusion()
        {
            ucHomoHeat screen = new ucHomoHeat();
            TypeProject(screen, Screen.Field<ucThermo>(screen, "ucTermo1"));
            Save.SaveProject(screen.Matrix, screen.InclusionList, screen.ProjectName, _file);

            ucHomoHeat opened = new ucHomoHeat();
            // Method 2 is chosen before the file is opened. Opening keeps both inclusions, and
            // both the opening and Calculate log their refusal, as the two final log lines show.
            Screen.Choose(opened, 2);
            opened.openProject(this, EventArgs.Empty, _file);
            Screen.Click(opened, "btnCalculate");

            Assert.Equal(2, opened.InclusionList.Count);
            Assert.EndsWith("Only one inclusion supported!!!\r\nHeat: SC: SC_routine: Only one inclusion supported!!!\r\n", Screen.Log(opened));
        }

        [Fact]
        public void ElasticityProjectOpensAsItWasSaved()
        {
            ucHomoElasticity screen = new ucHomoElasticity();
            ucInclusion editor = Screen.Field<ucInclusion>(screen, "ucInclusion1");
            ElasticityScreenTests.TypeStiffness(Screen.Field<ucMaterial_aniso>(screen, "ucMaterial1"), 1, 0.3);
            TypeProject(screen, editor);
            ElasticityScreenTests.TypeStiffness(Screen.Field<ucMaterial_aniso>(editor, "ucMaterial1"), 10, 0.2);
            Save.SaveProject(screen.Matrix, screen.InclusionList, screen.ProjectName, _file);

            ucHomoElasticity opened = new ucHomoElasticity();
            opened.openProject(this, EventArgs.Empty, _file);

            AssertSameProject(screen, opened, "Effective stiffness matrix");
            // The comparison is to 12 decimals, far tighter than the printed tables, so the saved
            // value must read back essentially unchanged.
            Assert.Equal(screen.Matrix.StiffnessMatrix[0, 1], opened.Matrix.StiffnessMatrix[0, 1], 12);
        }
    }
}
