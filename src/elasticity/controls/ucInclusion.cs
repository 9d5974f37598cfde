/*
 * A WinForms user control that edits one Inclusion: its shape, three semi-axes, three orientation
 * angles, its orientation mode, its volume fraction, its name and, through a nested material
 * control, its stiffness. Each change handler writes straight into the object held in _inclusion,
 * so edits reach whatever object was last passed to LoadInclusion. LoadInclusion fills the input
 * boxes first and checks the shape button last, so the shape handler then reshapes the loaded
 * axes. Clear swaps in a fresh Inclusion before resetting the controls. NameChanged and CiChanged
 * tell the host about name and volume-fraction edits.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Gajda.Controls;

namespace NORRONEX.Solvitra.elasticity.controls
{
    public class ucInclusion : UserControl
    {
        #region Data
        /// <summary>
        /// The inclusion being edited. LoadInclusion and Clear replace it, and every handler below
        /// writes into it.
        /// </summary>
        Inclusion _inclusion = new Inclusion(); 
        #endregion

        #region Event Handling
        /// <summary>
        /// Raised by tbxName_TextChanged after the new text is stored as the inclusion's name.
        /// </summary>
        public event EventHandler NameChanged;

        /// <summary>
        /// Raised by dtbCi_ValueChanged after VolFrac is updated.
        /// </summary>
        public event EventHandler CiChanged;
        #endregion

        #region Constructor
        public ucInclusion()
        {
            InitializeComponent();
        } 
        #endregion

        #region Event Handling
        /// <summary>
        /// One handler serves all five shape buttons. It reads which button is checked rather than
        /// the sender, so the event from the button being unchecked does the same work as the one
        /// being checked. When none is checked, as after Clear, the kind stays Empty, no box is
        /// enabled or reshaped, and only the copy into SemiAxes runs.
        /// </summary>
        private void rbSphere_CheckedChanged(object sender, EventArgs e)
        {
            Constants.EInclusionKind changedValue = Constants.EInclusionKind.Empty;

            if (this.rbSphere.Checked == true)
            {
                this.dtbA1.Enabled = true;
                this.dtbA2.Enabled = false;
                this.dtbA3.Enabled = false;
                changedValue = Constants.EInclusionKind.Sphere;
            }
            else if (this.rbCylinder.Checked == true)
            {
                this.dtbA1.Enabled = true;
                this.dtbA2.Enabled = false;
                this.dtbA3.Enabled = false;
                changedValue = Constants.EInclusionKind.Cylinder;
            }
            else if (this.rbEllipticCylinder.Checked == true)
            {
                this.dtbA1.Enabled = true;
                this.dtbA2.Enabled = true;
                this.dtbA3.Enabled = false;
                changedValue = Constants.EInclusionKind.EllipticCylinder;
            }
            else if (this.rbPennyShape.Checked == true)
            {
                this.dtbA1.Enabled = false;
                this.dtbA2.Enabled = false;
                this.dtbA3.Enabled = true;
                // Penny shape keeps a3 at most 1 while a1 and a2 are pinned to 1 below, so a3
                // never exceeds the other two axes. For example, a3 = 4 becomes 1.
                if (this.dtbA3.Value > 1)
                    this.dtbA3.Value = 1;
                changedValue = Constants.EInclusionKind.PennyShape;
            }
            else if (this.rbEllipsoid.Checked == true)
            {
                this.dtbA1.Enabled = true;
                this.dtbA2.Enabled = true;
                this.dtbA3.Enabled = true;
                changedValue = Constants.EInclusionKind.Ellipsoid;
            }

            switch (changedValue)
            {
                case Constants.EInclusionKind.Sphere:
                    // Sphere copies a1 to both other axes, so a1 = 2 gives semi-axes (2, 2, 2).
                    this.dtbA3.Value = this.dtbA2.Value = this.dtbA1.Value;
                    break;
                case Constants.EInclusionKind.Cylinder:
                    this.dtbA2.Value = this.dtbA1.Value;
                    // Cylinder makes a2 equal to a1 and sets a3 to positive infinity, so a1 = 0.5
                    // gives (0.5, 0.5, ∞).
                    this.dtbA3.Value = double.PositiveInfinity;
                    break;
                case Constants.EInclusionKind.EllipticCylinder:
                    this.dtbA3.Value = double.PositiveInfinity;
                    break;
                case Constants.EInclusionKind.PennyShape:
                    this.dtbA1.Value = this.dtbA2.Value = 1;
                    break;
                case Constants.EInclusionKind.Ellipsoid:
                    break;
            }

            // All three boxes are copied whatever the shape, so SemiAxes matches the boxes after
            // any shape change.
            this._inclusion.SemiAxes[0] = this.dtbA1.Value;
            this._inclusion.SemiAxes[1] = this.dtbA2.Value;
            this._inclusion.SemiAxes[2] = this.dtbA3.Value; 
        }

        /// <summary>
        /// Shared by the three axis boxes. It works out the shape from the radio buttons and
        /// applies the same rules again, so a value typed into a constrained box is overwritten.
        /// For example, with Sphere checked, typing 3 into a1 sets a2 and a3 to 3.
        /// </summary>
        private void dtbA_ValueChanged(object sender, EventArgs e)
        {
            Constants.EInclusionKind changedValue = Constants.EInclusionKind.Empty;

            if (this.rbSphere.Checked == true) changedValue = Constants.EInclusionKind.Sphere;
            else if (this.rbCylinder.Checked == true) changedValue = Constants.EInclusionKind.Cylinder;
            else if (this.rbEllipticCylinder.Checked == true) changedValue = Constants.EInclusionKind.EllipticCylinder;
            else if (this.rbPennyShape.Checked == true) changedValue = Constants.EInclusionKind.PennyShape;
            else if (this.rbEllipsoid.Checked == true) changedValue = Constants.EInclusionKind.Ellipsoid;

            switch (changedValue)
            {
                case Constants.EInclusionKind.Sphere:
                    this.dtbA2.Value = this.dtbA1.Value;
                    this.dtbA3.Value = this.dtbA1.Value;
                    break;
                case Constants.EInclusionKind.Cylinder:
                    this.dtbA2.Value = this.dtbA1.Value;
                    this.dtbA3.Value = double.PositiveInfinity;
                    break;
                case Constants.EInclusionKind.EllipticCylinder:
                    this.dtbA3.Value = double.PositiveInfinity;
                    break;
                // Unlike the shape handler, this pins only a1 and a2. The a3 ≤ 1 limit is applied
                // only when Penny-Shape is selected.
                case Constants.EInclusionKind.PennyShape:
                    this.dtbA1.Value = 1;
                    this.dtbA2.Value = 1;
                    break;
                case Constants.EInclusionKind.Ellipsoid:
                    break;
            }

            this._inclusion.SemiAxes[0] = this.dtbA1.Value;
            this._inclusion.SemiAxes[1] = this.dtbA2.Value;
            this._inclusion.SemiAxes[2] = this.dtbA3.Value; 
        }

        /// <summary>
        /// Shared by the three angle boxes. All three angles are rewritten on each edit, so
        /// EulerAngles always matches the boxes whichever one changed. Index 0 is the box labelled
        /// alpha, 1 is beta and 2 is gamma.
        /// </summary>
        private void dtbFi_ValueChanged(object sender, EventArgs e)
        {
            this._inclusion.EulerAngles[0] = this.dtbFi.Value;
            this._inclusion.EulerAngles[1] = this.dtbTheta.Value;
            this._inclusion.EulerAngles[2] = this.dtbBeta.Value;
        }

        private void dtbCi_ValueChanged(object sender, EventArgs e)
        {
            // The designer limits dtbCi to the range 0 to 1.
            this._inclusion.VolFrac = this.dtbCi.Value;

            this.CiChanged(this, EventArgs.Empty);
        }

        private void tbxName_TextChanged(object sender, EventArgs e)
        {
            this._inclusion.name = this.tbxName.Text;
            this.NameChanged(this, EventArgs.Empty);
        }
        #endregion

        #region Method
        public void Clear()
        {
            this._inclusion = new Inclusion(); // the handlers below write into this one, not into the loaded inclusion

            this.rbSphere.Checked = false;
            this.rbCylinder.Checked = false;
            this.rbEllipticCylinder.Checked = false;
            this.rbPennyShape.Checked = false;
            this.rbEllipsoid.Checked = false;

            this.rbPreferred.Checked = false;
            this.rbRandom.Checked = false;

            // Clearing the axis boxes may raise dtbA_ValueChanged. Because every shape button is
            // already unchecked by this point, that handler applies no shape rule.
            this.dtbA1.Clear();
            this.dtbA2.Clear();
            this.dtbA3.Clear();

            this.dtbFi.Clear();
            this.dtbTheta.Clear();
            this.dtbBeta.Clear();

            this.ucMaterial1.Clear();

            this.tbxName.Clear();
            this.dtbCi.Clear();
        }

        /// <summary>
        /// Points the control at the given inclusion and shows its values. Because _inclusion is
        /// set first, any handler raised while the boxes are filled writes into the loaded
        /// inclusion.
        /// </summary>
        public void LoadInclusion(Inclusion inclusion)
        {
            this._inclusion = inclusion;

            this.gbInclusionType.Enabled = true;
            this.dtbCi.Enabled = true;
            this.tbxName.Enabled = true;

            // Changing these raises rbPreferredRandom_CheckedChanged. That handler writes
            // RandomOrientation back from rbPreferred and enables or disables the angle boxes to
            // match.
            this.rbPreferred.Checked = !this._inclusion.RandomOrientation;
            this.rbRandom.Checked = this._inclusion.RandomOrientation;

            // The axes are loaded before the shape button is checked. The shape handler then
            // reshapes them according to the loaded kind.
            this.dtbA1.Value = this._inclusion.SemiAxes[0];
            this.dtbA2.Value = this._inclusion.SemiAxes[1];
            this.dtbA3.Value = this._inclusion.SemiAxes[2];

            this.dtbFi.Value = this._inclusion.EulerAngles[0];
            this.dtbTheta.Value = this._inclusion.EulerAngles[1];
            this.dtbBeta.Value = this._inclusion.EulerAngles[2];

            // The material control edits stiffness on this same object. ucMaterial1_StiffChanged
            // copies its matrix back into _inclusion.
            this.ucMaterial1.Constituent = this._inclusion;

            this.dtbCi.Value = this._inclusion.VolFrac;
            this.tbxName.Text = this._inclusion.name;


            // Checking the button raises rbSphere_CheckedChanged, which enforces the shape rules
            // on the loaded axes. If that button was already checked, the event is not raised and
            // the axes stay as loaded. An InclusionKind outside these five checks no button.
            switch (inclusion.InclusionKind)
            {
                case Constants.EInclusionKind.Sphere:
                    this.rbSphere.Checked = true;
                    break;
                case Constants.EInclusionKind.Cylinder:
                    this.rbCylinder.Checked = true;
                    break;
                case Constants.EInclusionKind.EllipticCylinder:
                    this.rbEllipticCylinder.Checked = true;
                    break;
                case Constants.EInclusionKind.PennyShape:
                    this.rbPennyShape.Checked = true;
                    break;
                case Constants.EInclusionKind.Ellipsoid:
                    this.rbEllipsoid.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// Copies the stiffness matrix from the material control's Constituent whenever that
        /// control reports a change.
        /// </summary>
        private void ucMaterial1_StiffChanged(object sender, EventArgs e)
        {
            this._inclusion.StiffnessMatrix = 
                this.ucMaterial1.Constituent.StiffnessMatrix;
        }

        /// <summary>
        /// Shared by both orientation buttons and only rbPreferred is read. With neither checked,
        /// as after Clear, RandomOrientation becomes true and the angle boxes are disabled.
        /// </summary>
        private void rbPreferredRandom_CheckedChanged(object sender, EventArgs e)
        {
            if(this.rbPreferred.Checked == true)
            {
                this.dtbFi.Enabled = true;
                this.dtbTheta.Enabled = true;
                this.dtbBeta.Enabled = true;
                this._inclusion.RandomOrientation = false;
            }
            else
            {
                this.dtbFi.Enabled = false;
                this.dtbTheta.Enabled = false;
                this.dtbBeta.Enabled = false;
                this._inclusion.RandomOrientation = true;
            }
        }
        #endregion

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit Dispose, not during
            // finalization.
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbRandom = new System.Windows.Forms.RadioButton();
            this.rbPreferred = new System.Windows.Forms.RadioButton();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.dtbFi = new Gajda.Controls.DoubleTextBox();
            this.dtbTheta = new Gajda.Controls.DoubleTextBox();
            this.dtbBeta = new Gajda.Controls.DoubleTextBox();
            this.gbInclusionType = new System.Windows.Forms.GroupBox();
            this.gajdaLabel3 = new System.Windows.Forms.Label();
            this.gajdaLabel2 = new System.Windows.Forms.Label();
            this.gajdaLabel1 = new System.Windows.Forms.Label();
            this.dtbA3 = new Gajda.Controls.DoubleTextBox();
            this.dtbA2 = new Gajda.Controls.DoubleTextBox();
            this.dtbA1 = new Gajda.Controls.DoubleTextBox();
            this.rbEllipsoid = new System.Windows.Forms.RadioButton();
            this.rbPennyShape = new System.Windows.Forms.RadioButton();
            this.rbEllipticCylinder = new System.Windows.Forms.RadioButton();
            this.rbCylinder = new System.Windows.Forms.RadioButton();
            this.rbSphere = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.gajdaLabel10 = new System.Windows.Forms.Label();
            this.ucMaterial1 = new NORRONEX.Solvitra.elasticity.controls.ucMaterial_aniso();
            this.tbxName = new Gajda.Controls.GajdaTextBox();
            this.dtbCi = new Gajda.Controls.DoubleTextBox();
            this.groupBox1.SuspendLayout();
            this.gbInclusionType.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.rbRandom);
            this.groupBox1.Controls.Add(this.rbPreferred);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.dtbFi);
            this.groupBox1.Controls.Add(this.dtbTheta);
            this.groupBox1.Controls.Add(this.dtbBeta);
            this.groupBox1.Location = new System.Drawing.Point(325, 33);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(453, 137);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Euler Angles";
            // 
            // rbRandom
            // 
            this.rbRandom.AutoSize = true;
            this.rbRandom.Enabled = false;
            this.rbRandom.Location = new System.Drawing.Point(204, 78);
            this.rbRandom.Name = "rbRandom";
            this.rbRandom.Size = new System.Drawing.Size(119, 17);
            this.rbRandom.TabIndex = 12;
            this.rbRandom.TabStop = true;
            this.rbRandom.Text = "Random Orientation";
            this.rbRandom.UseVisualStyleBackColor = true;
            this.rbRandom.CheckedChanged += new System.EventHandler(this.rbPreferredRandom_CheckedChanged);
            // 
            // rbPreferred
            // 
            this.rbPreferred.AutoSize = true;
            this.rbPreferred.Location = new System.Drawing.Point(204, 55);
            this.rbPreferred.Name = "rbPreferred";
            this.rbPreferred.Size = new System.Drawing.Size(122, 17);
            this.rbPreferred.TabIndex = 11;
            this.rbPreferred.TabStop = true;
            this.rbPreferred.Text = "Preferred Orientation";
            this.rbPreferred.UseVisualStyleBackColor = true;
            this.rbPreferred.CheckedChanged += new System.EventHandler(this.rbPreferredRandom_CheckedChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 91);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(41, 13);
            this.label4.TabIndex = 2;
            this.label4.Text = "gamma";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 68);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(28, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "beta";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 45);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(33, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "alpha";
            // 
            // dtbFi
            // 
            this.dtbFi.Location = new System.Drawing.Point(53, 42);
            this.dtbFi.Name = "dtbFi";
            this.dtbFi.Size = new System.Drawing.Size(100, 20);
            this.dtbFi.TabIndex = 8;
            this.dtbFi.ValueChanged += new System.EventHandler(this.dtbFi_ValueChanged);
            // 
            // dtbTheta
            // 
            this.dtbTheta.Location = new System.Drawing.Point(53, 65);
            this.dtbTheta.Name = "dtbTheta";
            this.dtbTheta.Size = new System.Drawing.Size(100, 20);
            this.dtbTheta.TabIndex = 9;
            this.dtbTheta.ValueChanged += new System.EventHandler(this.dtbFi_ValueChanged);
            // 
            // dtbBeta
            // 
            this.dtbBeta.Location = new System.Drawing.Point(53, 88);
            this.dtbBeta.Name = "dtbBeta";
            this.dtbBeta.Size = new System.Drawing.Size(100, 20);
            this.dtbBeta.TabIndex = 10;
            this.dtbBeta.ValueChanged += new System.EventHandler(this.dtbFi_ValueChanged);
            // 
            // gbInclusionType
            // 
            this.gbInclusionType.Controls.Add(this.gajdaLabel3);
            this.gbInclusionType.Controls.Add(this.gajdaLabel2);
            this.gbInclusionType.Controls.Add(this.gajdaLabel1);
            this.gbInclusionType.Controls.Add(this.dtbA3);
            this.gbInclusionType.Controls.Add(this.dtbA2);
            this.gbInclusionType.Controls.Add(this.dtbA1);
            this.gbInclusionType.Controls.Add(this.rbEllipsoid);
            this.gbInclusionType.Controls.Add(this.rbPennyShape);
            this.gbInclusionType.Controls.Add(this.rbEllipticCylinder);
            this.gbInclusionType.Controls.Add(this.rbCylinder);
            this.gbInclusionType.Controls.Add(this.rbSphere);
            this.gbInclusionType.Location = new System.Drawing.Point(0, 33);
            this.gbInclusionType.Name = "gbInclusionType";
            this.gbInclusionType.Size = new System.Drawing.Size(319, 137);
            this.gbInclusionType.TabIndex = 7;
            this.gbInclusionType.TabStop = false;
            this.gbInclusionType.Text = "Type";
            // 
            // gajdaLabel3
            // 
            this.gajdaLabel3.Location = new System.Drawing.Point(135, 87);
            this.gajdaLabel3.Name = "gajdaLabel3";
            this.gajdaLabel3.Size = new System.Drawing.Size(24, 17);
            this.gajdaLabel3.TabIndex = 2;
            this.gajdaLabel3.Text = "a3";
            // 
            // gajdaLabel2
            // 
            this.gajdaLabel2.Location = new System.Drawing.Point(135, 64);
            this.gajdaLabel2.Name = "gajdaLabel2";
            this.gajdaLabel2.Size = new System.Drawing.Size(24, 17);
            this.gajdaLabel2.TabIndex = 2;
            this.gajdaLabel2.Text = "a2";
            // 
            // gajdaLabel1
            // 
            this.gajdaLabel1.Location = new System.Drawing.Point(135, 41);
            this.gajdaLabel1.Name = "gajdaLabel1";
            this.gajdaLabel1.Size = new System.Drawing.Size(24, 17);
            this.gajdaLabel1.TabIndex = 2;
            this.gajdaLabel1.Text = "a1";
            // 
            // dtbA3
            // 
            this.dtbA3.Location = new System.Drawing.Point(165, 87);
            this.dtbA3.Minimum = 0;
            this.dtbA3.Name = "dtbA3";
            this.dtbA3.Size = new System.Drawing.Size(100, 20);
            this.dtbA3.TabIndex = 7;
            this.dtbA3.ValueChanged += new System.EventHandler(this.dtbA_ValueChanged);
            // 
            // dtbA2
            // 
            this.dtbA2.Location = new System.Drawing.Point(165, 64);
            this.dtbA2.Minimum = 0;
            this.dtbA2.Name = "dtbA2";
            this.dtbA2.Size = new System.Drawing.Size(100, 20);
            this.dtbA2.TabIndex = 6;
            this.dtbA2.ValueChanged += new System.EventHandler(this.dtbA_ValueChanged);
            // 
            // dtbA1
            // 
            this.dtbA1.Location = new System.Drawing.Point(165, 41);
            this.dtbA1.Minimum = 0;
            this.dtbA1.Name = "dtbA1";
            this.dtbA1.Size = new System.Drawing.Size(100, 20);
            this.dtbA1.TabIndex = 5;
            this.dtbA1.ValueChanged += new System.EventHandler(this.dtbA_ValueChanged);
            // 
            // rbEllipsoid
            // 
            this.rbEllipsoid.AutoSize = true;
            this.rbEllipsoid.Location = new System.Drawing.Point(6, 111);
            this.rbEllipsoid.Name = "rbEllipsoid";
            this.rbEllipsoid.Size = new System.Drawing.Size(63, 17);
            this.rbEllipsoid.TabIndex = 4;
            this.rbEllipsoid.Text = "Ellipsoid";
            this.rbEllipsoid.UseVisualStyleBackColor = true;
            this.rbEllipsoid.CheckedChanged += new System.EventHandler(this.rbSphere_CheckedChanged);
            // 
            // rbPennyShape
            // 
            this.rbPennyShape.AutoSize = true;
            this.rbPennyShape.Location = new System.Drawing.Point(6, 88);
            this.rbPennyShape.Name = "rbPennyShape";
            this.rbPennyShape.Size = new System.Drawing.Size(89, 17);
            this.rbPennyShape.TabIndex = 3;
            this.rbPennyShape.Text = "Penny-Shape";
            this.rbPennyShape.UseVisualStyleBackColor = true;
            this.rbPennyShape.CheckedChanged += new System.EventHandler(this.rbSphere_CheckedChanged);
            // 
            // rbEllipticCylinder
            // 
            this.rbEllipticCylinder.AutoSize = true;
            this.rbEllipticCylinder.Location = new System.Drawing.Point(6, 65);
            this.rbEllipticCylinder.Name = "rbEllipticCylinder";
            this.rbEllipticCylinder.Size = new System.Drawing.Size(95, 17);
            this.rbEllipticCylinder.TabIndex = 2;
            this.rbEllipticCylinder.Text = "Elliptic Cylinder\r\n";
            this.rbEllipticCylinder.UseVisualStyleBackColor = true;
            this.rbEllipticCylinder.CheckedChanged += new System.EventHandler(this.rbSphere_CheckedChanged);
            // 
            // rbCylinder
            // 
            this.rbCylinder.AutoSize = true;
            this.rbCylinder.Location = new System.Drawing.Point(6, 42);
            this.rbCylinder.Name = "rbCylinder";
            this.rbCylinder.Size = new System.Drawing.Size(62, 17);
            this.rbCylinder.TabIndex = 1;
            this.rbCylinder.Text = "Cylinder";
            this.rbCylinder.UseVisualStyleBackColor = true;
            this.rbCylinder.CheckedChanged += new System.EventHandler(this.rbSphere_CheckedChanged);
            // 
            // rbSphere
            // 
            this.rbSphere.AutoSize = true;
            this.rbSphere.Location = new System.Drawing.Point(6, 19);
            this.rbSphere.Name = "rbSphere";
            this.rbSphere.Size = new System.Drawing.Size(59, 17);
            this.rbSphere.TabIndex = 0;
            this.rbSphere.Text = "Sphere";
            this.rbSphere.UseVisualStyleBackColor = true;
            this.rbSphere.CheckedChanged += new System.EventHandler(this.rbSphere_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 13);
            this.label1.TabIndex = 15;
            this.label1.Text = "Name:";
            // 
            // gajdaLabel10
            // 
            this.gajdaLabel10.Location = new System.Drawing.Point(200, 9);
            this.gajdaLabel10.Name = "gajdaLabel10";
            this.gajdaLabel10.Size = new System.Drawing.Size(22, 17);
            this.gajdaLabel10.TabIndex = 14;
            this.gajdaLabel10.Text = "ci";
            // 
            // ucMaterial1
            // 
            this.ucMaterial1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ucMaterial1.Location = new System.Drawing.Point(0, 170);
            this.ucMaterial1.Name = "ucMaterial1";
            this.ucMaterial1.Size = new System.Drawing.Size(778, 201);
            this.ucMaterial1.TabIndex = 18;
            this.ucMaterial1.StiffChanged += new System.EventHandler(this.ucMaterial1_StiffChanged);
            // 
            // tbxName
            // 
            this.tbxName.Location = new System.Drawing.Point(59, 6);
            this.tbxName.Name = "tbxName";
            this.tbxName.Size = new System.Drawing.Size(100, 20);
            this.tbxName.TabIndex = 16;
            this.tbxName.TextChanged += new System.EventHandler(this.tbxName_TextChanged);
            // 
            // dtbCi
            // 
            this.dtbCi.Location = new System.Drawing.Point(228, 6);
            this.dtbCi.Maximum = 1;
            this.dtbCi.Minimum = 0;
            this.dtbCi.Name = "dtbCi";
            this.dtbCi.Size = new System.Drawing.Size(100, 20);
            this.dtbCi.TabIndex = 17;
            this.dtbCi.ValueChanged += new System.EventHandler(this.dtbCi_ValueChanged);
            // 
            // ucInclusion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ucMaterial1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tbxName);
            this.Controls.Add(this.gajdaLabel10);
            this.Controls.Add(this.dtbCi);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.gbInclusionType);
            this.Name = "ucInclusion";
            this.Size = new System.Drawing.Size(778, 371);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gbInclusionType.ResumeLayout(false);
            this.gbInclusionType.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        public DoubleTextBox dtbFi;
        public DoubleTextBox dtbTheta;
        public DoubleTextBox dtbBeta;
        private System.Windows.Forms.GroupBox gbInclusionType;
        private System.Windows.Forms.Label gajdaLabel3;
        private System.Windows.Forms.Label gajdaLabel2;
        private System.Windows.Forms.Label gajdaLabel1;
        public DoubleTextBox dtbA3;
        public DoubleTextBox dtbA2;
        public DoubleTextBox dtbA1;
        private System.Windows.Forms.RadioButton rbEllipsoid;
        private System.Windows.Forms.RadioButton rbPennyShape;
        private System.Windows.Forms.RadioButton rbEllipticCylinder;
        private System.Windows.Forms.RadioButton rbCylinder;
        private System.Windows.Forms.RadioButton rbSphere;
        private System.Windows.Forms.Label label1;
        public GajdaTextBox tbxName;
        private System.Windows.Forms.Label gajdaLabel10;
        public DoubleTextBox dtbCi;
        private ucMaterial_aniso ucMaterial1;
        private System.Windows.Forms.RadioButton rbRandom;
        private System.Windows.Forms.RadioButton rbPreferred;
    }
}
