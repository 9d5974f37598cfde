/*
 * Runs the same steps on ucHomoHeat and ucHomoElasticity, reaching the members both screens share
 * by name. One test checks that the inclusion list, its ListBox and the editor stay in step
 * through adding, renaming and removing. The other checks that method 3 writes only a single
 * notice line to the log.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using NORRONEX.Solvitra.elasticity.controls;
using NORRONEX.Solvitra.heat.controls;
using Xunit;

namespace NORRONEX.Solvitra.Tests
{
    // the parts both screens have under the same names
    public class InclusionListTests
    {
        [Theory]
        [InlineData(typeof(ucHomoHeat), "ucTermo1")]
        [InlineData(typeof(ucHomoElasticity), "ucInclusion1")]
        public void AddRenameAndRemoveInclusions(Type kind, string editor)
        {
            UserControl screen = (UserControl)Activator.CreateInstance(kind);
            IList inclusions = Screen.Property<IList>(screen, "InclusionList");
            ListBox list = Screen.Field<ListBox>(screen, "lbInkluze");
            object inclusion = Screen.Field<object>(screen, editor);

            // After two adds, the edits go to the inclusion added last, as the asserts on index 1
            // show.
            Screen.Click(screen, "btnAdd");
            Screen.Click(screen, "btnAdd");
            Screen.Type(inclusion, "tbxName", "fibre");
            Screen.Type(inclusion, "dtbCi", 0.3);
            // Typing 1.5 does not replace 0.3. VolFrac stays 0.3, so a fraction above 1 is not
            // accepted.
            Screen.Type(inclusion, "dtbCi", 1.5);

            Assert.Equal(2, inclusions.Count);
            Assert.Equal("fibre", list.Items[1].ToString());
            Assert.Equal("fibre", inclusions[1].ToString());
            Assert.Equal(0.3, Screen.Property<double>(inclusions[1], "VolFrac"));

            // Removing the selected first entry leaves "fibre" at index 0 in both the list and the
            // ListBox, and the selection moves onto it.
            list.SelectedIndex = 0;
            object removed = inclusions[0];
            Screen.Click(screen, "btnRemove");

            Assert.Equal("new inclusion", removed.ToString()); // clearing the editor leaves the inclusion it showed as it was
            Assert.Single(inclusions);
            Assert.Equal("fibre", inclusions[0].ToString());
            Assert.Equal("fibre", list.Items[0].ToString());
            Assert.Equal(0, list.SelectedIndex);
        }

        [Theory]
        [InlineData(typeof(ucHomoHeat))]
        [InlineData(typeof(ucHomoElasticity))]
        public void DifferentialSchemeIsNotYetImplemented(Type kind)
        {
            UserControl screen = (UserControl)Activator.CreateInstance(kind);
            Screen.Choose(screen, 3);
            // The log is cleared after the method is chosen, so only Calculate's output remains, a
            // single line.
            Screen.Field<LogLabel>(screen, "logLabel").Clear();
            Screen.Click(screen, "btnCalculate");

            Assert.Equal("Not yet implemented!!!\r\n", Screen.Log(screen));
        }
    }
}
