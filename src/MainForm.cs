/*
 * Hosts the heat and elasticity screens on two tabs and routes each File menu command to the
 * screen on the selected tab. Every handler asks HeatSelected: index 0 goes to the heat screen and
 * any other index goes to the elasticity screen. Open and Save show their file dialog first and
 * return on cancel without touching either screen. Save passes the selected screen's Matrix,
 * InclusionList and ProjectName to Save.SaveProject and writes any failure to that screen's log.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NORRONEX.Solvitra.elasticity.controls;
using NORRONEX.Solvitra.heat.controls;

namespace NORRONEX.Solvitra
{
    /// <summary>
    /// Main window: the Heat and Elasticity screens on two tabs, and the File menu that works on the selected one.
    /// </summary>
    public class MainForm : Form
    {
        /// <summary>
        /// Filter pairs are label|pattern, so this offers two choices, with the XML one listed
        /// first and selected by default.
        /// </summary>
        private const string ProjectFilter = "Solvitra projects (*.xml)|*.xml|All files|*.*";

        private TabControl tabControl = new TabControl();
        private ucHomoHeat ucHomoHeat1 = new ucHomoHeat();
        private ucHomoElasticity ucHomoElasticity1 = new ucHomoElasticity();

        public MainForm()
        {
            Text = "Solvitra";
            Size = new Size(940, 800);

            tabControl.Dock = DockStyle.Fill;
            tabControl.TabPages.Add(NewPage("Heat", ucHomoHeat1));
            tabControl.TabPages.Add(NewPage("Elasticity", ucHomoElasticity1));

            ToolStripMenuItem file = new ToolStripMenuItem("&File");
            file.DropDownItems.Add("&New", null, newProject_Click);
            file.DropDownItems.Add("&Open...", null, openProject_Click);
            file.DropDownItems.Add("&Save...", null, saveProject_Click);
            file.DropDownItems.Add("&Print", null, print_Click);
            file.DropDownItems.Add("E&xit", null, exit_Click);
            MenuStrip menu = new MenuStrip();
            menu.Items.Add(file);

            // The menu is added after the fill-docked tabs so it is docked first and takes the top
            // strip, leaving the tabs to fill the rest below it instead of lying under it.
            Controls.Add(tabControl);
            Controls.Add(menu);
            MainMenuStrip = menu;
        }

        private static TabPage NewPage(string text, UserControl screen)
        {
            TabPage page = new TabPage(text);
            // Adds scroll bars when the screen is larger than the visible tab area.
            page.AutoScroll = true;
            page.Controls.Add(screen);
            return page;
        }

        private bool HeatSelected
        {
            // Relies on Heat being the first page added in the constructor; any other index,
            // including -1 when none is selected, counts as elasticity.
            get { return tabControl.SelectedIndex == 0; }
        }

        private void newProject_Click(object sender, EventArgs e)
        {
            if (HeatSelected)
            {
                ucHomoHeat1.newProject(sender, e);
            }
            else
            {
                ucHomoElasticity1.newProject(sender, e);
            }
        }

        private void openProject_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = ProjectFilter;
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                if (HeatSelected)
                {
                    ucHomoHeat1.openProject(sender, e, dialog.FileName);
                }
                else
                {
                    ucHomoElasticity1.openProject(sender, e, dialog.FileName);
                }
            }
        }

        private void saveProject_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = ProjectFilter;
                // Appended when the user types a name without an extension, so "run1" is saved as
                // "run1.xml".
                dialog.DefaultExt = "xml";
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                // Chosen before the try so the catch can report on the same screen that was being
                // saved.
                LogLabel log = HeatSelected ? ucHomoHeat1.LogLabel : ucHomoElasticity1.LogLabel;
                try
                {
                    if (HeatSelected)
                    {
                        Save.SaveProject(ucHomoHeat1.Matrix, ucHomoHeat1.InclusionList, ucHomoHeat1.ProjectName, dialog.FileName);
                    }
                    else
                    {
                        Save.SaveProject(ucHomoElasticity1.Matrix, ucHomoElasticity1.InclusionList, ucHomoElasticity1.ProjectName, dialog.FileName);
                    }
                }
                catch (Exception exception)
                {
                    // Only the message is shown and the exception is not rethrown, so a failed
                    // save leaves the window open and usable.
                    log.WriteLine(exception.Message);
                }
            }
        }

        private void print_Click(object sender, EventArgs e)
        {
            if (HeatSelected)
            {
                ucHomoHeat1.btnPrint_Click(sender, e);
            }
            else
            {
                ucHomoElasticity1.btnPrint_Click(sender, e);
            }
        }

        private void exit_Click(object sender, EventArgs e)
        {
            // Closing the form passed to Application.Run ends the program.
            Close();
        }
    }
}
