/*
 * Opens MainForm, checks that its tabs are Heat and Elasticity, adds one inclusion on each screen,
 * selects the Elasticity tab and clicks File > New. Only the selected screen's inclusion list is
 * emptied; the Heat list keeps its one inclusion.
 */
using System.Linq;
using System.Windows.Forms;
using NORRONEX.Solvitra.elasticity.controls;
using NORRONEX.Solvitra.heat.controls;
using Xunit;

namespace NORRONEX.Solvitra.Tests
{
    public class MainFormTests
    {
        [Fact]
        public void FileNewClearsTheSelectedScreen()
        {
            using (MainForm form = new MainForm())
            {
                TabControl tabs = Screen.Field<TabControl>(form, "tabControl");
                Assert.Equal(new[] { "Heat", "Elasticity" }, tabs.TabPages.Cast<TabPage>().Select(page => page.Text));
                ucHomoHeat heat = Screen.Field<ucHomoHeat>(form, "ucHomoHeat1");
                ucHomoElasticity elasticity = Screen.Field<ucHomoElasticity>(form, "ucHomoElasticity1");
                Screen.Click(heat, "btnAdd");
                Screen.Click(elasticity, "btnAdd");

                tabs.SelectedIndex = 1;
                ToolStripMenuItem file = (ToolStripMenuItem)form.MainMenuStrip.Items[0];
                // The item is found by its text "&New" under the first top-level menu item, and
                // Single throws unless exactly one item matches.
                file.DropDownItems.Cast<ToolStripItem>().Single(item => item.Text == "&New").PerformClick();

                Assert.Empty(elasticity.InclusionList);
                Assert.Single(heat.InclusionList);
            }
        }
    }
}
