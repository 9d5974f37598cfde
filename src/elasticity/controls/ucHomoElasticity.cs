/*
 * A Windows Forms user control that collects an elastic matrix material and a list of inclusions,
 * computes a 6x6 effective stiffness with one of three homogenization routines, and writes the
 * inputs and results to a log box. The matrix is held in _matrix and edited through ucMaterial1.
 * The inclusions are held in _inclusions and mirrored row-for-row in lbInkluze, whose selected row
 * decides which inclusion ucInclusion1 edits. The child editors report changes through the
 * StiffChanged, NameChanged and CiChanged events. Calculate reads the shared fields and stores its
 * output in _result, while the new and open project paths reset and refill them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Xml;
using NORRONEX.Solvitra;
using NORRONEX.Solvitra.elasticity;
using NORRONEX.Solvitra.elasticity.controls;

namespace NORRONEX.Solvitra.elasticity.controls
{
    #region Homogenization of the 3D Elasticity
    public class ucHomoElasticity : UserControl
    {
        /// <summary>
        /// Dispose releases this container only when it is non-null, and InitializeComponent does
        /// not assign it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private GroupBox groupBox1;
        private Label lbC0;
        private Label gajdaLabel10;
        private GroupBox gbInclusion;
        private GroupBox pList;
        private ListBox lbInkluze;
        private Button btnRemove;
        private Button btnAdd;
        private ucMaterial_aniso ucMaterial1;
        private ucInclusion ucInclusion1;
        private TextBox tbxProjectName;
        private GroupBox gbResult;
        private LogLabel logLabel;
        private Button btnCalculate;
        private Button btnPrint;
        private Button btnClear;
        private Button btnSave;
        private SaveFileDialog saveFileDialog1;
        private PrintDialog printDialog1;
        private ComboBox cbAnalysis;

        /// <summary>
        /// The add, remove, clear and open handlers keep this list index-aligned with
        /// lbInkluze.Items, because the list box's SelectedIndex is used directly as an index into
        /// it.
        /// </summary>
        private List<Inclusion> _inclusions = new List<Inclusion>();
        private Matrix _matrix = new Matrix();
        /// <summary>
        /// Replaced only by a successful calculation, so it stays an empty 6x6 tensor until
        /// Calculate first succeeds.
        /// </summary>
        private Tensor _result = new Tensor(6,6);
        private string _projectName = "";

        public ucHomoElasticity()
        {
            // Must run first so the child controls exist and the handlers are wired before the
            // calls below use them.
            InitializeComponent();
            ucMaterial1.Constituent = _matrix;
            // With no inclusions yet, the remaining fraction is 1, so lbC0 shows "1" in the normal
            // style.
            ucInclusion1_CiChanged(this, EventArgs.Empty);
            // The list is empty, so the index is -1, which disables and clears the inclusion
            // editor.
            lbInkluze_SelectedIndexChanged(this, EventArgs.Empty);
            // This assignment fires dtbProjectName_TextChanged, which also sets _projectName.
            tbxProjectName.Text = "New Project";
            // Index 1 is "Mori-Tanaka Method", the default analysis.
            cbAnalysis.SelectedIndex = 1;
        }
        //=============================
        public LogLabel LogLabel
        {
            get
            {
                return logLabel;
            }
            set
            {
                logLabel = value;
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibility(
        System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public List<Inclusion> InclusionList
        {
            get
            {
                return _inclusions;
            }
            set
            {
                _inclusions = value;
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibility(
        System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public Inclusion SelectedInclusion
        {
            get
            {
                // Valid only while a row is selected; with SelectedIndex at -1 the List indexer
                // throws ArgumentOutOfRangeException.
                return _inclusions[lbInkluze.SelectedIndex];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibility(
        System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public Matrix Matrix
        {
            get
            {
                return _matrix;
            }
            set
            {
                _matrix = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibility(
        System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public Tensor Result
        {
            get
            {
                return _result;
            }
        }

        public string ProjectName
        {
            get
            {
                return _projectName;
            }
            set
            {
                _projectName = value;
            }
        }
        //========== EVENT FUNCTIONS ==================
        private void dtbProjectName_TextChanged(object sender, EventArgs e)
        {
            // Runs on programmatic Text assignments too, which is how clearProject and openProject
            // update the name.
            _projectName = tbxProjectName.Text;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            _inclusions.Add(new Inclusion());
            _inclusions[_inclusions.Count - 1].name = "new inclusion";
            lbInkluze.Items.Add(_inclusions[_inclusions.Count - 1]);
            // Selecting the new row fires lbInkluze_SelectedIndexChanged, which loads the fresh
            // inclusion into the editor.
            lbInkluze.SelectedIndex = _inclusions.Count - 1;
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            if(lbInkluze.SelectedIndex > -1)
            {
                int x = lbInkluze.SelectedIndex;
                lbInkluze.SelectedIndex = -1; // unselect first: Mono raises SelectedIndexChanged inside Items.RemoveAt
                _inclusions.RemoveAt(x);
                lbInkluze.Items.RemoveAt(x);
                // Selects the row that slid into the removed slot, or the new last row. For
                // example, removing index 2 of 3 selects min(2,1)=1, while removing the only row
                // gives min(0,-1)=-1 and disables the editor.
                lbInkluze.SelectedIndex = Math.Min(x, _inclusions.Count - 1);
            }
        }

        private void lbInkluze_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any non-negative index loads the matching inclusion into the editor, and -1 means no
            // selection.
            if(lbInkluze.SelectedIndex > -1)
            {
                ucInclusion1.Enabled = true;
                ucInclusion1.LoadInclusion(_inclusions[lbInkluze.SelectedIndex]);
            }
            else
            {
                ucInclusion1.Enabled = false;
                ucInclusion1.Clear();
            }
        }

        private void ucInclusion1_NameChanged(object sender, EventArgs e)
        {
            int x = lbInkluze.SelectedIndex;
            // The list box shows each item's text as it was when the item was added, so it is
            // rebuilt from _inclusions to show the new name. The saved index x then restores the
            // selection and reloads the editor.
            lbInkluze.Items.Clear();
            for(int i = 0; i < _inclusions.Count; i++)
                lbInkluze.Items.Add(_inclusions[i]);
            lbInkluze.SelectedIndex = x;
        }

        private void ucInclusion1_CiChanged(object sender, EventArgs e)
        {
            // Starts from 1 and subtracts each inclusion's VolFrac to get the matrix fraction
            // shown in lbC0. For example, fractions 0.3 and 0.25 leave 0.45, which triggers the
            // blue warning, while 0.6 and 0.5 leave -0.1, which triggers the red error.
            double x = 1;
            for(int i = 0; i < _inclusions.Count; i++)
                x -= _inclusions[i].VolFrac;
            lbC0.Text = x.ToString();
            // A fraction at or below zero means the inclusions fill the whole volume, so it is
            // flagged in red and enlarged by 5 points.
            if(x <= 0)
            {
                MessageBox.Show("Volume of inclusions is exceeding 1", "Homogenization",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                lbC0.ForeColor = Color.Red;
                lbC0.Font = new Font(Font.Name, Font.SizeInPoints + 5, System.Drawing.FontStyle.Bold);
            }
            else if(x < 0.5)
            {
                MessageBox.Show("The computation isn't accurate for this volume of inclusions", "Homogenization",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                lbC0.ForeColor = Color.Blue;
                lbC0.Font = new Font(Font.Name, Font.SizeInPoints + 3, System.Drawing.FontStyle.Bold);
            }
            else
            {
                // From 0.5 upward, lbC0 returns to the control's own colour and font.
                lbC0.ForeColor = ForeColor;
                lbC0.Font = Font;
            }
        }
        //#####################################
        private void btnCalculate_Click(object sender, EventArgs e)
        {
            string message = "";
            // Index 3 ("Differential scheme") and -1 (nothing chosen) stop here, which makes the
            // default branch below unreachable in practice.
            if(cbAnalysis.SelectedIndex != 0
                && cbAnalysis.SelectedIndex != 1 && cbAnalysis.SelectedIndex != 2)
            {
                logLabel.WriteLine("Not yet implemented!!!");
                return;
            }
            try
            {
                // If a routine throws, the assignment never happens, so _result keeps its previous
                // value and the catch logs the message.
                switch(cbAnalysis.SelectedIndex)
                {
                    case 0:
                        _result = Dilute.Dilute_routine(_matrix, _inclusions, 1);
                        message = "Dilute";
                        break;
                    case 1:
                        _result = MT.MT_routine(_matrix, _inclusions, 1.0);
                        message = "Mori-Tanaka";
                        break;
                    case 2:
                        _result = SC.SC_routine(_matrix, _inclusions, 1.0);
                        message = "Self-consistent";
                        break;
                    default:
                        throw new Exception("Elasticity: Controls: ucHomoElasticity: btnCalculate_Click: Unsupported method!");
                }
                //========= WRITE SOME INFORMATION INTO LOG =======================
                logLabel.WriteLine("%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%");
                logLabel.WriteLine(_projectName);
                logLabel.WriteLine("%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%");
                logLabel.WriteLine("method = "+ message);
                logLabel.WriteLine("%%%%%%%%%%%%%%%%%%%");
				logLabel.WriteLine("================= INPUT =================");
                logLabel.WriteLine("--- Matrix ---");
				logLabel.WriteLine("---------------------------");
				// The compliance is logged as the inverse of the stiffness and is printed before
				// the stiffness itself.
				_matrix.StiffnessMatrix.InverseMatrix().Print("Compliance matrix", logLabel, false);
				_matrix.StiffnessMatrix.Print("Stiffness matrix", logLabel, false);
                logLabel.WriteLine("--- Inclusion ---");
                // Each inclusion is logged with its name, volume fraction, semi-axes, Euler
                // angles, compliance and stiffness.
                for(int i = 0; i < _inclusions.Count; i++)
                {
					logLabel.WriteLine("---------------------------");
					logLabel.WriteLine(_inclusions[i].name);
 					logLabel.WriteLine("ci = "+ _inclusions[i].VolFrac.ToString());
					_inclusions[i].SemiAxes.Print("Semi-axis", logLabel, false);
					_inclusions[i].EulerAngles.Print("Euler angles", logLabel, false);
                    _inclusions[i].StiffnessMatrix.InverseMatrix().Print("Compliance matrix", logLabel, false);
                    _inclusions[i].StiffnessMatrix.Print("Stiffness matrix", logLabel, false);
                }
                logLabel.WriteLine("================ OUTPUT ================");
                // The result is logged in the same way, with its inverse printed as the effective
                // compliance.
                _result.InverseMatrix().Print("Effective compliance matrix", logLabel, false);
                _result.Print("Effective stiffness matrix", logLabel, false);
            }
            catch(Exception exc)
            {
                logLabel.WriteLine(exc.Message);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Saves only the log text, not the project data. File.CreateText overwrites an
            // existing file, and write errors are not caught here.
            if(saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                using(System.IO.StreamWriter SaveFile = System.IO.File.CreateText(saveFileDialog1.FileName))
                {
                    SaveFile.Write(logLabel.Text);
                }
            }
        }

        public void btnPrint_Click(object sender, EventArgs e)
        {
            // Prints the current log contents, passing the project name along with the print
            // dialog.
            PrintText page = new PrintText(logLabel.Text, printDialog1, _projectName);
            page.Print(sender, e);
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            // Empties the log only, leaving the matrix, inclusions and result untouched.
            logLabel.Clear();
        }

        private void clearProject(object sender, EventArgs e)
        {
            // Resets the matrix object in place and rebinds it so the editor shows the cleared
            // values.
            _matrix.ClearMatrix();
            ucMaterial1.Constituent = _matrix;
            _inclusions.Clear();
            // The inclusions are cleared before this call, so lbC0 goes back to 1.
            ucInclusion1_CiChanged(this, EventArgs.Empty);
            lbInkluze.Items.Clear();
            // Called explicitly so the editor is disabled and cleared even if clearing the items
            // raised no event.
            lbInkluze_SelectedIndexChanged(this, EventArgs.Empty);
            ucInclusion1.Clear();
            tbxProjectName.Text = "New Project";
        }

        public void newProject(object sender, EventArgs e)
        {
            try
            {
                // Wrapped so that any failure during the reset goes to the log instead of escaping
                // the handler.
                clearProject(sender, e);
            }
            catch(Exception exc)
            {
                logLabel.WriteLine(exc.Message);
            }
        }

        public void openProject(object sender, EventArgs e, string fileName)
        {
            try
            {
                // Clears first so the list box is empty before the loaded inclusions are appended
                // to it.
                clearProject(sender, e);
                // Replaces all three fields through out parameters, so _matrix becomes a new
                // object that must be bound to the editor again below.
                NORRONEX.Solvitra.Load.LoadToProject(out _matrix, out _inclusions, out _projectName, fileName);
                // Fully anisotropic matrices and inclusions are rejected. Any exception in this
                // block reaches the catch, which clears the partly loaded project.
                if(_matrix.MaterialKind == Constants.EMaterialKind.FullyAnisotropic)
                    throw new Exception("Elasticity: Controls: ucHomoElasticity: openProject: Matrix has fully anisotropy!!!");
                ucMaterial1.Constituent = _matrix;
                for(int i = 0; i < _inclusions.Count; i++)
                {
                    if(_inclusions[i].MaterialKind == Constants.EMaterialKind.FullyAnisotropic)
                        throw new Exception("Elasticity: Controls: ucHomoElasticity: openProject: Inclusion has fully anisotropy!!!");
                    lbInkluze.Items.Add(_inclusions[i]);
                }
                // Selects the last inclusion, or -1 when the file has none, which leaves the
                // editor disabled.
                lbInkluze.SelectedIndex = _inclusions.Count - 1;
                // Recomputes lbC0 from the loaded volume fractions and shows the same warning or
                // error dialogs as an edit would.
                ucInclusion1_CiChanged(this, EventArgs.Empty);
                // Setting the text also rewrites _projectName with the same value through the
                // TextChanged handler.
                tbxProjectName.Text = _projectName;
            }
            catch(Exception exc)
            {
                logLabel.WriteLine(exc.Message);
                clearProject(sender, e);
            }
        }

        private void ucMaterial1_StiffChanged(object sender, EventArgs e)
        {
            // Copies the stiffness from the matrix editor's constituent into _matrix each time the
            // editor raises StiffChanged.
            _matrix.StiffnessMatrix = ucMaterial1.Constituent.StiffnessMatrix;
        }

        private void cbAnalysis_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only logs a notice when the differential scheme or no method is picked, while
            // btnCalculate_Click applies the same check again.
            if(cbAnalysis.SelectedIndex != 0 && cbAnalysis.SelectedIndex != 1 && cbAnalysis.SelectedIndex != 2)
            {
                logLabel.WriteLine("Not yet implemented!!!");
                return;
            }
        }

        //========== DESIGNER ==================
        protected override void Dispose(bool disposing)
        {
            // The standard designer pattern: it disposes the component container only when called
            // with disposing true.
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires every event handler this control relies on, including the
        /// child editors' StiffChanged, NameChanged and CiChanged and the list and combo selection
        /// events.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.groupBox1 = new GroupBox();
            this.ucMaterial1 = new ucMaterial_aniso();
            this.lbC0 = new Label();
            this.gajdaLabel10 = new Label();
            this.gbInclusion = new GroupBox();
            this.ucInclusion1 = new ucInclusion();
            this.pList = new GroupBox();
            this.lbInkluze = new ListBox();
            this.btnRemove = new Button();
            this.btnAdd = new Button();
            this.tbxProjectName = new TextBox();
            this.gbResult = new GroupBox();
            this.cbAnalysis = new ComboBox();
            this.logLabel = new LogLabel();
            this.btnCalculate = new Button();
            this.btnPrint = new Button();
            this.btnClear = new Button();
            this.btnSave = new Button();
            this.saveFileDialog1 = new SaveFileDialog();
            this.printDialog1 = new PrintDialog();
            this.groupBox1.SuspendLayout();
            this.gbInclusion.SuspendLayout();
            this.pList.SuspendLayout();
            this.gbResult.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new Point(6, 10);
            this.label1.Name = "label1";
            this.label1.Size = new Size(92, 23);
            this.label1.TabIndex = 10;
            this.label1.Text = "Project Name";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ucMaterial1);
            this.groupBox1.Controls.Add(this.lbC0);
            this.groupBox1.Controls.Add(this.gajdaLabel10);
            this.groupBox1.Location = new Point(0, 36);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(883, 218);
            this.groupBox1.TabIndex = 9;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Matrix";
            // 
            // ucMaterial1
            // 
            this.ucMaterial1.Dock = DockStyle.Left;
            this.ucMaterial1.Location = new Point(3, 16);
            this.ucMaterial1.Name = "ucMaterial1";
            this.ucMaterial1.Size = new Size(783, 199);
            this.ucMaterial1.TabIndex = 5;
            this.ucMaterial1.StiffChanged += new EventHandler(this.ucMaterial1_StiffChanged);
            // 
            // lbC0
            // 
            this.lbC0.AutoSize = true;
            this.lbC0.Location = new Point(815, 60);
            this.lbC0.Name = "lbC0";
            this.lbC0.Size = new Size(35, 13);
            this.lbC0.TabIndex = 4;
            this.lbC0.Text = "label1";
            // 
            // gajdaLabel10
            // 
            this.gajdaLabel10.Location = new Point(792, 32);
            this.gajdaLabel10.Name = "gajdaLabel10";
            this.gajdaLabel10.Size = new Size(85, 23);
            this.gajdaLabel10.TabIndex = 3;
            this.gajdaLabel10.Text = "Volume Fraction";
            // 
            // gbInclusion
            // 
            this.gbInclusion.Controls.Add(this.ucInclusion1);
            this.gbInclusion.Controls.Add(this.pList);
            this.gbInclusion.Location = new Point(0, 257);
            this.gbInclusion.Name = "gbInclusion";
            this.gbInclusion.Size = new Size(883, 507);
            this.gbInclusion.TabIndex = 11;
            this.gbInclusion.TabStop = false;
            this.gbInclusion.Text = "Inclusions";
            // 
            // ucInclusion1
            // 
            this.ucInclusion1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.ucInclusion1.Location = new Point(3, 130);
            this.ucInclusion1.Name = "ucInclusion1";
            this.ucInclusion1.Size = new Size(877, 373);
            this.ucInclusion1.TabIndex = 2;
            this.ucInclusion1.NameChanged += new EventHandler(this.ucInclusion1_NameChanged);
            this.ucInclusion1.CiChanged += new EventHandler(this.ucInclusion1_CiChanged);
            // 
            // pList
            // 
            this.pList.Controls.Add(this.lbInkluze);
            this.pList.Controls.Add(this.btnRemove);
            this.pList.Controls.Add(this.btnAdd);
            this.pList.Dock = DockStyle.Top;
            this.pList.Location = new Point(3, 16);
            this.pList.Name = "pList";
            this.pList.Size = new Size(877, 114);
            this.pList.TabIndex = 1;
            this.pList.TabStop = false;
            this.pList.Text = "List";
            // 
            // lbInkluze
            // 
            this.lbInkluze.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lbInkluze.FormattingEnabled = true;
            this.lbInkluze.Location = new Point(56, 13);
            this.lbInkluze.Name = "lbInkluze";
            this.lbInkluze.Size = new Size(809, 95);
            this.lbInkluze.TabIndex = 100;
            this.lbInkluze.SelectedIndexChanged += new EventHandler(this.lbInkluze_SelectedIndexChanged);
            // 
            // btnRemove
            // 
            this.btnRemove.Location = new Point(3, 58);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new Size(47, 33);
            this.btnRemove.TabIndex = 3;
            this.btnRemove.Text = "Rem";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new EventHandler(this.btnRemove_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new Point(3, 19);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new Size(47, 33);
            this.btnAdd.TabIndex = 2;
            this.btnAdd.Text = "Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            // 
            // tbxProjectName
            // 
            this.tbxProjectName.Location = new Point(104, 6);
            this.tbxProjectName.Name = "tbxProjectName";
            this.tbxProjectName.Size = new Size(268, 20);
            this.tbxProjectName.TabIndex = 0;
            this.tbxProjectName.TextChanged += new EventHandler(this.dtbProjectName_TextChanged);
            // 
            // gbResult
            // 
            this.gbResult.Controls.Add(this.cbAnalysis);
            this.gbResult.Controls.Add(this.logLabel);
            this.gbResult.Controls.Add(this.btnCalculate);
            this.gbResult.Controls.Add(this.btnPrint);
            this.gbResult.Controls.Add(this.btnClear);
            this.gbResult.Controls.Add(this.btnSave);
            this.gbResult.Location = new Point(0, 766);
            this.gbResult.Name = "gbResult";
            this.gbResult.Size = new Size(883, 176);
            this.gbResult.TabIndex = 13;
            this.gbResult.TabStop = false;
            this.gbResult.Text = "Analysis";
            // 
            // cbAnalysis
            // 
            this.cbAnalysis.FormattingEnabled = true;
            this.cbAnalysis.Items.AddRange(new object[] {
                "Dilute Approximation ",
                "Mori-Tanaka Method",
                "Self-consistent Method",
                "Differential scheme "});
            this.cbAnalysis.Location = new Point(63, 13);
            this.cbAnalysis.Name = "cbAnalysis";
            this.cbAnalysis.Size = new Size(274, 21);
            this.cbAnalysis.TabIndex = 102;
            this.cbAnalysis.SelectedIndexChanged += new EventHandler(this.cbAnalysis_SelectedIndexChanged);
            // 
            // logLabel
            // 
            this.logLabel.BackColor = Color.White;
            this.logLabel.BorderStyle = BorderStyle.FixedSingle;
            this.logLabel.Dock = DockStyle.Bottom;
            this.logLabel.Location = new Point(3, 45);
            this.logLabel.Multiline = true;
            this.logLabel.Name = "logLabel";
            this.logLabel.ReadOnly = true;
            this.logLabel.ScrollBars = ScrollBars.Both;
            this.logLabel.Size = new Size(877, 128);
            this.logLabel.TabIndex = 101;
            this.logLabel.WordWrap = false;
            // 
            // btnCalculate
            // 
            this.btnCalculate.Location = new Point(378, 11);
            this.btnCalculate.Name = "btnCalculate";
            this.btnCalculate.Size = new Size(75, 23);
            this.btnCalculate.TabIndex = 5;
            this.btnCalculate.Text = "Calculate";
            this.btnCalculate.UseVisualStyleBackColor = true;
            this.btnCalculate.Click += new EventHandler(this.btnCalculate_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Location = new Point(540, 11);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new Size(75, 23);
            this.btnPrint.TabIndex = 7;
            this.btnPrint.Text = "Print";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new EventHandler(this.btnPrint_Click);
            // 
            // btnClear
            // 
            this.btnClear.Location = new Point(621, 11);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new Size(75, 23);
            this.btnClear.TabIndex = 8;
            this.btnClear.Text = "Clear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new EventHandler(this.btnClear_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new Point(459, 11);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(75, 23);
            this.btnSave.TabIndex = 6;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "txt";
            this.saveFileDialog1.Filter = "Text files (*.txt)|*.txt|All files|*.*";
            this.saveFileDialog1.Title = "Save to txt file";
            // 
            // printDialog1
            // 
            this.printDialog1.UseEXDialog = true;
            // 
            // ucHomoElasticity
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.gbResult);
            this.Controls.Add(this.tbxProjectName);
            this.Controls.Add(this.gbInclusion);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBox1);
            this.Name = "ucHomoElasticity";
            this.Size = new Size(885, 945);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gbInclusion.ResumeLayout(false);
            this.pList.ResumeLayout(false);
            this.gbResult.ResumeLayout(false);
            this.gbResult.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
    #endregion
}
