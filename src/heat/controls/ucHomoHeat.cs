/*
 * A user control that edits a matrix material and a list of inclusions, runs one of three
 * homogenization schemes on them and writes the inputs and the effective conductivity tensor to a
 * log box. The list _inclusions and the list box lbInkluze are kept in the same order: each add,
 * remove, rename and load changes both, and the selected index picks the inclusion shown in
 * ucTermo1. The editor's NameChanged and CiChanged events rebuild the list text and recompute the
 * matrix volume fraction shown in lbC0. Opening a project clears all state first and clears it
 * again if loading fails.
 */
namespace NORRONEX.Solvitra.heat.controls
{
  using System;
  using System.Collections.Generic;
  using System.Windows.Forms;
  using NORRONEX.Solvitra;

  public class ucHomoHeat : UserControl
  {
    #region Funcion creation of windows element
    System.ComponentModel.IContainer components;
    private Gajda.Controls.GajdaTextBox tbxProjectName;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.Label lbC0;
    private System.Windows.Forms.Label gajdaLabel10;
    private NORRONEX.Solvitra.heat.controls.ucMaterial ucMaterial1;
    private System.Windows.Forms.GroupBox gbResult;
    private NORRONEX.Solvitra.LogLabel logLabel;
    private System.Windows.Forms.Button btnCalculate;
    private System.Windows.Forms.Button btnPrint;
    private System.Windows.Forms.Button btnClear;
    private System.Windows.Forms.Button btnSave;
    private System.Windows.Forms.GroupBox gbInclusion;
    private System.Windows.Forms.GroupBox pList;
    private System.Windows.Forms.ListBox lbInkluze;
    private System.Windows.Forms.Button btnRemove;
    private System.Windows.Forms.Button btnAdd;
    private ucThermo ucTermo1;
    private System.Windows.Forms.SaveFileDialog saveFileDialog1;
    private System.Windows.Forms.PrintDialog printDialog1;
    private System.Windows.Forms.ComboBox cbAnalysis;
    #endregion

    #region Definitions of variables
    /// <summary>
    /// Holds the same objects, in the same order, as lbInkluze.Items, so a list box index is also
    /// an index into this list.
    /// </summary>
    List<Inclusion> _inclusions = new List<Inclusion>();
    Matrix _matrix = new Matrix();
    /// <summary>
    /// Replaced by each successful calculation; until then it is a fresh 3x3 tensor.
    /// </summary>
    Tensor _result = new Tensor(3, 3);
    /// <summary>
    /// Kept equal to tbxProjectName.Text through its TextChanged handler.
    /// </summary>
    string _projectName = "";
    #endregion

    public ucHomoHeat()
    {
      // Order matters: controls must exist before the editors are filled. The two handler calls
      // set lbC0 to 1 for the empty list and disable the inclusion editor. Setting SelectedIndex
      // to 1 fires cbAnalysis_SelectedIndexChanged and makes Mori-Tanaka the default scheme.
      InitializeComponent();
      ucMaterial1.LoadK(_matrix);
      ucTermo1_CiChanged(this, EventArgs.Empty);
      lbInkluze_SelectedIndexChanged(this, EventArgs.Empty);
      tbxProjectName.Text = "New Project";
      cbAnalysis.SelectedIndex = 1;
    }

    #region properties

    public LogLabel LogLabel
    {
      get
      {
        return logLabel;
      }
      set
      {
        // Only the field that the handlers write to changes; the control added in
        // InitializeComponent stays on the form.
        logLabel = value;
      }
    }

    /// <summary>
    /// list of inclusions
    /// </summary>
    [System.ComponentModel.Browsable(false), System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
    public List<Inclusion> InclusionList
    {
      get
      {
        return _inclusions;
      }
      set
      {
        // Assigns the list without touching lbInkluze, so a caller must keep the list box in step.
        _inclusions = value;
      }
    }

    /// <summary>
    /// Selected inclusion
    /// </summary>
    [System.ComponentModel.Browsable(false), System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
    public Inclusion SelectedInclusion
    {
      get
      {
        // Callers need a selection: with SelectedIndex at -1 the List indexer throws.
        return _inclusions[lbInkluze.SelectedIndex];
      }
    }

    /// <summary>
    /// Matrix
    /// </summary>
    [System.ComponentModel.Browsable(false), System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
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

    /// <summary>
    /// Result
    /// </summary>
    [System.ComponentModel.Browsable(false), System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
    public Tensor Result
    {
      get
      {
        return _result;
      }
    }

    /// <summary>
    /// ProjectName
    /// </summary>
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
    #endregion properties

    #region buttons
    /// <summary>
    /// ProjectName Change
    /// </summary>
    /// <param name="sender">object sender</param>
    /// <param name="e">event EventArgs</param>
    private void dtbProjectName_TextChanged(object sender, EventArgs e)
    {
      // Fires on every edit and also when code sets Text, so clearProject and openProject update
      // _projectName this way.
      _projectName = tbxProjectName.Text;
    }

    #region inclusion
    /// <summary>
    /// add inclusion button has been clicked 
    /// </summary>
    /// <param name="sender">object sender</param>
    /// <param name="e">event EventArgs</param>
    private void btnAdd_Click(object sender, EventArgs e)
    {
      // With the third scheme (index 2) a new inclusion is added only while the list is empty.
      // Selecting the new entry fires SelectedIndexChanged, which loads it into the editor.
      if ((cbAnalysis.SelectedIndex != 2) || (_inclusions.Count < 1))
      {
        _inclusions.Add(new Inclusion());
        _inclusions[_inclusions.Count - 1].name = "new inclusion";
        lbInkluze.Items.Add(_inclusions[_inclusions.Count - 1]);
        lbInkluze.SelectedIndex = _inclusions.Count - 1;
      }
    }

    /// <summary>
    /// remove inclusion button has been clicked
    /// </summary>
    /// <param name="sender">object sender</param>
    /// <param name="e">event EventArgs</param>
    private void btnRemove_Click(object sender, EventArgs e)
    {
      if (lbInkluze.SelectedIndex > -1)
      {
        int pom = lbInkluze.SelectedIndex;
        lbInkluze.SelectedIndex = -1; // unselect first: Mono raises SelectedIndexChanged inside Items.RemoveAt
        _inclusions.RemoveAt(pom);
        lbInkluze.Items.RemoveAt(pom);
        // Keeps the same position, or moves to the new last item: with 3 items, removing index 2
        // gives Min(2, 1) = 1. When the list becomes empty the result is -1, which disables the
        // editor.
        lbInkluze.SelectedIndex = Math.Min(pom, _inclusions.Count - 1);
      }
    }

    /// <summary>
    /// Selected inclusion in the list changed
    /// </summary>
    /// <param name="sender">object sender</param>
    /// <param name="e">event EventArgs</param>
    private void lbInkluze_SelectedIndexChanged(object sender, EventArgs e)
    {
      // A selection loads that inclusion into the editor; with no selection the editor is cleared
      // and disabled, so it never edits a stale object.
      if (lbInkluze.SelectedIndex > -1)
      {
        ucTermo1.Enabled = true;
        ucTermo1.LoadInclusion(_inclusions[lbInkluze.SelectedIndex]);
      }
      else
      {
        ucTermo1.Enabled = false;
        ucTermo1.Clear();
      }
    }

    /// <summary>
    /// Name of selected inclusion changed
    /// </summary>
    /// <param name="sender">object sender</param>
    /// <param name="e">event EventArgs</param>
    private void ucTermo1_NameChanged(object sender, EventArgs e)
    {
      // Re-adding the same objects makes the list box redraw their text after a rename.
      // Items.Clear drops the selection, so the index is saved first and restored, which reloads
      // the editor.
      int pom = lbInkluze.SelectedIndex;
      lbInkluze.Items.Clear();
      for (int i = 0; i < _inclusions.Count; i++)
      {
        lbInkluze.Items.Add(_inclusions[i]);
      }
      lbInkluze.SelectedIndex = pom;
    }

    /// <summary>
    /// Volume fraction of selected inclusion changed
    /// </summary>
    /// <param name="sender">object sender</param>
    /// <param name="e">event EventArgs</param>
    private void ucTermo1_CiChanged(object sender, EventArgs e)
    {
      // The matrix share is 1 minus the sum of all inclusion fractions. For example, 0.3 and 0.25
      // give 0.45: below 0.5, so the label shows a warning in blue at 3 points larger. A sum of
      // 1.0 gives 0 and the error in red. The message box appears on every call that lands in
      // those ranges.
      double ci = 1.0;
      for (int i = 0; i < _inclusions.Count; i++)
      {
        ci -= _inclusions[i].VolFrac;
      }
      lbC0.Text = ci.ToString();
      if (ci <= 0.0)
      {
        MessageBox.Show("Volume of inclusions is exceeding 1", "Homogenization", MessageBoxButtons.OK, MessageBoxIcon.Error);
        lbC0.ForeColor = System.Drawing.Color.Red;
        lbC0.Font = new System.Drawing.Font(Font.Name, Font.SizeInPoints + 5, System.Drawing.FontStyle.Bold);
      }
      else if (ci < 0.5)
      {
        MessageBox.Show("The computation isn't accurate for this volume of inclusions", "Homogenization", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        lbC0.ForeColor = System.Drawing.Color.Blue;
        lbC0.Font = new System.Drawing.Font(Font.Name, Font.SizeInPoints + 3, System.Drawing.FontStyle.Bold);
      }
      else
      {
        lbC0.ForeColor = ForeColor;
        lbC0.Font = Font;
      }
    }
    #endregion inclusion

    #region analysis
    /// <summary>
    /// Button for calculation analysis was clicked
    /// </summary>
    /// <param name="sender">button sender</param>
    /// <param name="e">event EventArgs</param>
    private void btnCalculate_Click(object sender, EventArgs e)
    {
      string op = "";
      // Only indexes 0 to 2 have a routine. Index 3 (Differential scheme) and -1 are logged and
      // stop here, which also leaves the switch default unreachable.
      if ((cbAnalysis.SelectedIndex != 2) && (cbAnalysis.SelectedIndex != 1) && (cbAnalysis.SelectedIndex != 0))
      {
        logLabel.WriteLine("Not yet implemented!!!");
        return;
      }

      try
      {
        switch (cbAnalysis.SelectedIndex)
        {
          case 0:
            // All three routines get the same matrix, the inclusion list and 1.0 as the third
            // argument.
            _result = Dilute.Dilute_routine(_matrix, _inclusions, 1.0);
            op = "Dilute";
            break;
          case 1:
            _result = MT.MT_routine(_matrix, _inclusions, 1.0);
            op = "Mori-Tanaka";
            break;
          case 2:
            _result = SC.SC_routine(_matrix, _inclusions, 1.0);
            op = "Self-consistent";
            break;
          default:
            throw (new Exception("Elasticity: Controls: ucHomoElasticity: btnCalculate_Click: Unsupported method!"));
        }

        // Reached only when the routine returned, so the log always pairs the printed inputs with
        // a new result.
        logLabel.WriteLine("%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%");
        logLabel.WriteLine(_projectName);
        logLabel.WriteLine("%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%");
        logLabel.WriteLine("method = " + op);
        logLabel.WriteLine("%%%%%%%%%%%%%%%%%%%");

        logLabel.WriteLine("================= INPUT =================");
        logLabel.WriteLine("--- Matrix ---");
        logLabel.WriteLine("---------------------------");
        _matrix.HeatConducTensor.Print("Conductivity", logLabel, false);

        logLabel.WriteLine("--- Inclusion ---");
        for (int i = 0; i < _inclusions.Count; i++)
        {
          logLabel.WriteLine("---------------------------");
          logLabel.WriteLine(_inclusions[i].name);
          logLabel.WriteLine("ci = " + _inclusions[i].VolFrac.ToString());
          _inclusions[i].SemiAxes.Print("Semi-axis", logLabel, false);
          _inclusions[i].EulerAngles.Print("Euler angles", logLabel, false);
          _inclusions[i].HeatConducTensor.Print("Conductivity", logLabel, false);
        }

        logLabel.WriteLine("================ OUTPUT ================");
        _result.Print("Effective conductivity", logLabel, false);
      }
      catch (Exception a)
      {
        // A routine that throws leaves _result unchanged; only its message is logged.
        logLabel.WriteLine(a.Message);
      }
    }

    /// <summary>
    /// Save button was clicked
    /// </summary>
    /// <param name="sender">button sender</param>
    /// <param name="e">event EventArgs</param>
    private void btnSave_Click(object sender, EventArgs e)
    {
      if (saveFileDialog1.ShowDialog() == DialogResult.OK)
      {
        // CreateText overwrites an existing file of that name with the current log text.
        using (System.IO.StreamWriter SW = System.IO.File.CreateText(saveFileDialog1.FileName))
        {
          SW.Write(logLabel.Text);
        }
      }
    }

    /// <summary>
    /// Print button was clicked
    /// </summary>
    /// <param name="sender">button sender</param>
    /// <param name="e">event EventArgs</param>
    public void btnPrint_Click(object sender, EventArgs e)
    {
      // Prints the log text, with the project name passed along to PrintText.
      PrintText page = new PrintText(logLabel.Text, printDialog1, _projectName);
      page.Print(sender, e);
    }

    /// <summary>
    /// Clear button has been clicked
    /// </summary>
    /// <param name="sender">button sender</param>
    /// <param name="e">event EventArgs</param>
    private void btnClear_Click(object sender, EventArgs e)
    {
      // Empties only the log; the matrix, the inclusions and the last result stay.
      logLabel.Clear();
    }
    #endregion analysis

    #region project control

    /// <summary>
    /// clear project
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">event arguments</param>
    private void clearProject(object sender, EventArgs e)
    {
      // The list is emptied before ci is recomputed, so lbC0 shows 1. The list box is emptied
      // before the selection handler runs, so the editor is disabled. Setting the name text fires
      // TextChanged and resets _projectName as well.
      _matrix.ClearMatrix();
      ucMaterial1.LoadK(_matrix);
      _inclusions.Clear();
      ucTermo1_CiChanged(this, EventArgs.Empty);
      lbInkluze.Items.Clear();
      lbInkluze_SelectedIndexChanged(this, EventArgs.Empty);
      ucTermo1.Clear();
      tbxProjectName.Text = "New Project";
    }

    /// <summary>
    /// Create a new project
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">event arguments</param>
    public void newProject(object sender, EventArgs e)
    {
      try
      {
        // Any exception from clearing is logged instead of passed to the caller.
        clearProject(sender, e);
      }
      catch (Exception exception)
      {
        logLabel.WriteLine(exception.Message);
      }
    }

    /// <summary>
    /// Open exsisted project
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">event arguments</param>
    /// <param name="fileName">name of file of the project</param>
    public void openProject(object sender, EventArgs e, string fileName)
    {
      try
      {
        // reset project first
        clearProject(sender, e);

        // loads project
        NORRONEX.Solvitra.Load.LoadToProject(out _matrix, out _inclusions, out _projectName, fileName);
        // LoadToProject has just replaced _matrix, _inclusions and _projectName through its out
        // parameters. A fully anisotropic matrix or inclusion is rejected by throwing, which goes
        // to the catch below.
        if (_matrix.MaterialKind == Constants.EMaterialKind.FullyAnisotropic)
        {
          throw new Exception("Heat: controls: ucHomoHeat: openProject: Matrix has fully anisotropy!!!");
        }
        ucMaterial1.LoadK(_matrix);

        // control inclusions
        for (int i = 0; i < _inclusions.Count; i++)
        {
          if (_inclusions[i].MaterialKind == Constants.EMaterialKind.FullyAnisotropic)
          {
            throw new Exception("Heat: controls: ucHomoHeat: openProject: Inclusion has fully anisotropy!!!");
          }
          // Items go into the list box as they pass the check. If a later one fails, the catch
          // clears them all.
          lbInkluze.Items.Add(_inclusions[i]);
        }
        // Selects the last inclusion, or -1 when the file has none, which leaves the editor
        // disabled.
        lbInkluze.SelectedIndex = _inclusions.Count - 1;
        ucTermo1_CiChanged(this, EventArgs.Empty);

        // Fires TextChanged, which writes the same name back to _projectName.
        tbxProjectName.Text = _projectName;
      }
      catch (Exception exception)
      {
        logLabel.WriteLine(exception.Message);
        // Clearing after the logged error keeps a partly loaded project from staying on screen.
        clearProject(sender, e);
      }
    }
    #endregion project control

    /// <summary>
    /// Method was changed
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">event arguments</param>
    private void cbAnalysis_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Only the log message is given here. The index is still changed, and btnCalculate_Click
      // refuses it later.
      if ((cbAnalysis.SelectedIndex != 2) && (cbAnalysis.SelectedIndex != 1) && (cbAnalysis.SelectedIndex != 0))
      {
        logLabel.WriteLine("Not yet implemented!!!");
      }

      if (cbAnalysis.SelectedIndex == 2)
      {
        // The notice is logged only when the combo box itself raised the event, not when the
        // handler is called with another sender.
        if (sender.Equals(cbAnalysis) == true)
        {
          logLabel.WriteLine("Only one inclusion supported!!!");
        }

        if (_inclusions.Count > 1)
        {
          // Removes from the end down to index 1 in both collections together, keeping only the
          // first inclusion. With 3 items, indexes 2 and then 1 go. Selecting index 0 then loads
          // it into the editor.
          for (int i = _inclusions.Count - 1; i > 0; i--)
          {
            lbInkluze.Items.RemoveAt(i);
            _inclusions.RemoveAt(i);
          }
          lbInkluze.SelectedIndex = 0;
        }
      }
    }

    #endregion buttons

    #region Funcion creation of windows element
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // components is only disposed when it was created and the call comes from Dispose rather
      // than a finalizer.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.label1 = new System.Windows.Forms.Label();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.lbC0 = new System.Windows.Forms.Label();
      this.gajdaLabel10 = new System.Windows.Forms.Label();
      this.gbResult = new System.Windows.Forms.GroupBox();
      this.cbAnalysis = new System.Windows.Forms.ComboBox();
      this.btnCalculate = new System.Windows.Forms.Button();
      this.btnPrint = new System.Windows.Forms.Button();
      this.btnClear = new System.Windows.Forms.Button();
      this.btnSave = new System.Windows.Forms.Button();
      this.gbInclusion = new System.Windows.Forms.GroupBox();
      this.pList = new System.Windows.Forms.GroupBox();
      this.lbInkluze = new System.Windows.Forms.ListBox();
      this.btnRemove = new System.Windows.Forms.Button();
      this.btnAdd = new System.Windows.Forms.Button();
      this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
      this.printDialog1 = new System.Windows.Forms.PrintDialog();
      this.tbxProjectName = new Gajda.Controls.GajdaTextBox();
      this.ucMaterial1 = new NORRONEX.Solvitra.heat.controls.ucMaterial();
      this.logLabel = new NORRONEX.Solvitra.LogLabel();
      this.ucTermo1 = new NORRONEX.Solvitra.heat.controls.ucThermo();
      this.groupBox1.SuspendLayout();
      this.gbResult.SuspendLayout();
      this.gbInclusion.SuspendLayout();
      this.pList.SuspendLayout();
      this.SuspendLayout();
      // 
      // label1
      // 
      this.label1.Location = new System.Drawing.Point(9, 10);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(92, 23);
      this.label1.TabIndex = 7;
      this.label1.Text = "Project Name";
      // 
      // groupBox1
      // 
      this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.groupBox1.Controls.Add(this.lbC0);
      this.groupBox1.Controls.Add(this.gajdaLabel10);
      this.groupBox1.Controls.Add(this.ucMaterial1);
      this.groupBox1.Location = new System.Drawing.Point(3, 35);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(792, 110);
      this.groupBox1.TabIndex = 5;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = "Matrix";
      // 
      // lbC0
      // 
      this.lbC0.AutoSize = true;
      this.lbC0.Location = new System.Drawing.Point(647, 58);
      this.lbC0.Name = "lbC0";
      this.lbC0.Size = new System.Drawing.Size(35, 13);
      this.lbC0.TabIndex = 4;
      this.lbC0.Text = "label1";
      // 
      // gajdaLabel10
      // 
      this.gajdaLabel10.Location = new System.Drawing.Point(590, 35);
      this.gajdaLabel10.Name = "gajdaLabel10";
      this.gajdaLabel10.Size = new System.Drawing.Size(92, 23);
      this.gajdaLabel10.TabIndex = 3;
      this.gajdaLabel10.Text = "Volume Fraction";
      // 
      // gbResult
      // 
      this.gbResult.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.gbResult.Controls.Add(this.cbAnalysis);
      this.gbResult.Controls.Add(this.logLabel);
      this.gbResult.Controls.Add(this.btnCalculate);
      this.gbResult.Controls.Add(this.btnPrint);
      this.gbResult.Controls.Add(this.btnClear);
      this.gbResult.Controls.Add(this.btnSave);
      this.gbResult.Location = new System.Drawing.Point(3, 552);
      this.gbResult.Name = "gbResult";
      this.gbResult.Size = new System.Drawing.Size(792, 176);
      this.gbResult.TabIndex = 8;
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
      this.cbAnalysis.Location = new System.Drawing.Point(63, 13);
      this.cbAnalysis.Name = "cbAnalysis";
      this.cbAnalysis.Size = new System.Drawing.Size(274, 21);
      this.cbAnalysis.TabIndex = 103;
      this.cbAnalysis.SelectedIndexChanged += new System.EventHandler(this.cbAnalysis_SelectedIndexChanged);
      // 
      // btnCalculate
      // 
      this.btnCalculate.Location = new System.Drawing.Point(378, 11);
      this.btnCalculate.Name = "btnCalculate";
      this.btnCalculate.Size = new System.Drawing.Size(75, 23);
      this.btnCalculate.TabIndex = 5;
      this.btnCalculate.Text = "Calculate";
      this.btnCalculate.UseVisualStyleBackColor = true;
      this.btnCalculate.Click += new System.EventHandler(this.btnCalculate_Click);
      // 
      // btnPrint
      // 
      this.btnPrint.Location = new System.Drawing.Point(540, 11);
      this.btnPrint.Name = "btnPrint";
      this.btnPrint.Size = new System.Drawing.Size(75, 23);
      this.btnPrint.TabIndex = 7;
      this.btnPrint.Text = "Print";
      this.btnPrint.UseVisualStyleBackColor = true;
      this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
      // 
      // btnClear
      // 
      this.btnClear.Location = new System.Drawing.Point(621, 11);
      this.btnClear.Name = "btnClear";
      this.btnClear.Size = new System.Drawing.Size(75, 23);
      this.btnClear.TabIndex = 8;
      this.btnClear.Text = "Clear";
      this.btnClear.UseVisualStyleBackColor = true;
      this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
      // 
      // btnSave
      // 
      this.btnSave.Location = new System.Drawing.Point(459, 11);
      this.btnSave.Name = "btnSave";
      this.btnSave.Size = new System.Drawing.Size(75, 23);
      this.btnSave.TabIndex = 6;
      this.btnSave.Text = "Save";
      this.btnSave.UseVisualStyleBackColor = true;
      this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
      // 
      // gbInclusion
      // 
      this.gbInclusion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.gbInclusion.Controls.Add(this.pList);
      this.gbInclusion.Controls.Add(this.ucTermo1);
      this.gbInclusion.Location = new System.Drawing.Point(3, 151);
      this.gbInclusion.Name = "gbInclusion";
      this.gbInclusion.Size = new System.Drawing.Size(792, 395);
      this.gbInclusion.TabIndex = 6;
      this.gbInclusion.TabStop = false;
      this.gbInclusion.Text = "Inclusions";
      // 
      // pList
      // 
      this.pList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.pList.Controls.Add(this.lbInkluze);
      this.pList.Controls.Add(this.btnRemove);
      this.pList.Controls.Add(this.btnAdd);
      this.pList.Location = new System.Drawing.Point(3, 16);
      this.pList.Name = "pList";
      this.pList.Size = new System.Drawing.Size(783, 114);
      this.pList.TabIndex = 1;
      this.pList.TabStop = false;
      this.pList.Text = "List";
      // 
      // lbInkluze
      // 
      this.lbInkluze.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.lbInkluze.FormattingEnabled = true;
      this.lbInkluze.Location = new System.Drawing.Point(56, 13);
      this.lbInkluze.Name = "lbInkluze";
      this.lbInkluze.Size = new System.Drawing.Size(715, 95);
      this.lbInkluze.TabIndex = 100;
      this.lbInkluze.SelectedIndexChanged += new System.EventHandler(this.lbInkluze_SelectedIndexChanged);
      // 
      // btnRemove
      // 
      this.btnRemove.Location = new System.Drawing.Point(3, 58);
      this.btnRemove.Name = "btnRemove";
      this.btnRemove.Size = new System.Drawing.Size(47, 33);
      this.btnRemove.TabIndex = 3;
      this.btnRemove.Text = "Rem";
      this.btnRemove.UseVisualStyleBackColor = true;
      this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
      // 
      // btnAdd
      // 
      this.btnAdd.Location = new System.Drawing.Point(3, 19);
      this.btnAdd.Name = "btnAdd";
      this.btnAdd.Size = new System.Drawing.Size(47, 33);
      this.btnAdd.TabIndex = 2;
      this.btnAdd.Text = "Add";
      this.btnAdd.UseVisualStyleBackColor = true;
      this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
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
      // tbxProjectName
      // 
      this.tbxProjectName.Location = new System.Drawing.Point(107, 6);
      this.tbxProjectName.Name = "tbxProjectName";
      this.tbxProjectName.Size = new System.Drawing.Size(268, 20);
      this.tbxProjectName.TabIndex = 4;
      this.tbxProjectName.TextChanged += new System.EventHandler(this.dtbProjectName_TextChanged);
      // 
      // ucMaterial1
      // 
      this.ucMaterial1.Location = new System.Drawing.Point(3, 16);
      this.ucMaterial1.Name = "ucMaterial1";
      this.ucMaterial1.Size = new System.Drawing.Size(581, 88);
      this.ucMaterial1.TabIndex = 1;
      // 
      // logLabel
      // 
      this.logLabel.BackColor = System.Drawing.Color.White;
      this.logLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.logLabel.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.logLabel.Location = new System.Drawing.Point(3, 45);
      this.logLabel.Multiline = true;
      this.logLabel.Name = "logLabel";
      this.logLabel.ReadOnly = true;
      this.logLabel.ScrollBars = System.Windows.Forms.ScrollBars.Both;
      this.logLabel.Size = new System.Drawing.Size(786, 128);
      this.logLabel.TabIndex = 101;
      this.logLabel.WordWrap = false;
      // 
      // ucTermo1
      // 
      this.ucTermo1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.ucTermo1.Location = new System.Drawing.Point(3, 136);
      this.ucTermo1.Name = "ucTermo1";
      this.ucTermo1.Size = new System.Drawing.Size(783, 253);
      this.ucTermo1.TabIndex = 4;
      this.ucTermo1.NameChanged += new System.EventHandler(this.ucTermo1_NameChanged);
      this.ucTermo1.CiChanged += new System.EventHandler(this.ucTermo1_CiChanged);
      // 
      // ucHomoHeat
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.tbxProjectName);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.groupBox1);
      this.Controls.Add(this.gbResult);
      this.Controls.Add(this.gbInclusion);
      this.Name = "ucHomoHeat";
      this.Size = new System.Drawing.Size(800, 731);
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      this.gbResult.ResumeLayout(false);
      this.gbResult.PerformLayout();
      this.gbInclusion.ResumeLayout(false);
      this.pList.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion
    #endregion
  }
}
