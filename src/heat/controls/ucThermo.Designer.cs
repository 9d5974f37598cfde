namespace NORRONEX.Solvitra.heat.controls
{
	partial class ucThermo
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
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
			this.gajdaLabel10 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.rbRandom = new System.Windows.Forms.RadioButton();
			this.rbPreferred = new System.Windows.Forms.RadioButton();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.dtbFi = new Gajda.Controls.DoubleTextBox();
			this.dtbTheta = new Gajda.Controls.DoubleTextBox();
			this.dtbBeta = new Gajda.Controls.DoubleTextBox();
			this.ucMaterial1 = new ucMaterial();
			this.tbxName = new Gajda.Controls.GajdaTextBox();
			this.dtbCi = new Gajda.Controls.DoubleTextBox();
			this.gbInclusionType.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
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
			this.gbInclusionType.TabIndex = 0;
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
			this.dtbA3.Minimum = 0D;
			this.dtbA3.Name = "dtbA3";
			this.dtbA3.Size = new System.Drawing.Size(100, 20);
			this.dtbA3.TabIndex = 7;
			this.dtbA3.ValueChanged += new System.EventHandler(this.dtbA_ValueChanged);
			// 
			// dtbA2
			// 
			this.dtbA2.Location = new System.Drawing.Point(165, 64);
			this.dtbA2.Minimum = 0D;
			this.dtbA2.Name = "dtbA2";
			this.dtbA2.Size = new System.Drawing.Size(100, 20);
			this.dtbA2.TabIndex = 6;
			this.dtbA2.ValueChanged += new System.EventHandler(this.dtbA_ValueChanged);
			// 
			// dtbA1
			// 
			this.dtbA1.Location = new System.Drawing.Point(165, 41);
			this.dtbA1.Minimum = 0D;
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
			// gajdaLabel10
			// 
			this.gajdaLabel10.Location = new System.Drawing.Point(200, 9);
			this.gajdaLabel10.Name = "gajdaLabel10";
			this.gajdaLabel10.Size = new System.Drawing.Size(22, 17);
			this.gajdaLabel10.TabIndex = 2;
			this.gajdaLabel10.Text = "ci";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(15, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(38, 13);
			this.label1.TabIndex = 4;
			this.label1.Text = "Name:";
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
			this.groupBox1.Size = new System.Drawing.Size(336, 137);
			this.groupBox1.TabIndex = 6;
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
			this.rbRandom.TabIndex = 14;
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
			this.rbPreferred.TabIndex = 13;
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
			// ucMaterial1
			// 
			this.ucMaterial1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.ucMaterial1.Location = new System.Drawing.Point(0, 170);
			this.ucMaterial1.Name = "ucMaterial1";
			this.ucMaterial1.Size = new System.Drawing.Size(661, 90);
			this.ucMaterial1.TabIndex = 11;
			// 
			// tbxName
			// 
			this.tbxName.Location = new System.Drawing.Point(59, 6);
			this.tbxName.Name = "tbxName";
			this.tbxName.Size = new System.Drawing.Size(100, 20);
			this.tbxName.TabIndex = 12;
			this.tbxName.TextChanged += new System.EventHandler(this.tbxName_TextChanged);
			// 
			// dtbCi
			// 
			this.dtbCi.Location = new System.Drawing.Point(228, 6);
			this.dtbCi.Maximum = 1D;
			this.dtbCi.Minimum = 0D;
			this.dtbCi.Name = "dtbCi";
			this.dtbCi.Size = new System.Drawing.Size(100, 20);
			this.dtbCi.TabIndex = 13;
			this.dtbCi.ValueChanged += new System.EventHandler(this.dtbCi_ValueChanged);
			// 
			// ucThermo
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.ucMaterial1);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.tbxName);
			this.Controls.Add(this.gbInclusionType);
			this.Controls.Add(this.gajdaLabel10);
			this.Controls.Add(this.dtbCi);
			this.Name = "ucThermo";
			this.Size = new System.Drawing.Size(661, 261);
			this.gbInclusionType.ResumeLayout(false);
			this.gbInclusionType.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.GroupBox gbInclusionType;
		private System.Windows.Forms.RadioButton rbEllipsoid;
		private System.Windows.Forms.RadioButton rbPennyShape;
		private System.Windows.Forms.RadioButton rbEllipticCylinder;
		private System.Windows.Forms.RadioButton rbCylinder;
		private System.Windows.Forms.RadioButton rbSphere;
		private System.Windows.Forms.Label gajdaLabel3;
		private System.Windows.Forms.Label gajdaLabel2;
		private System.Windows.Forms.Label gajdaLabel1;
		private System.Windows.Forms.Label gajdaLabel10;
		private System.Windows.Forms.Label label1;
		public Gajda.Controls.DoubleTextBox dtbA2;
		public Gajda.Controls.DoubleTextBox dtbA1;
		public Gajda.Controls.DoubleTextBox dtbCi;
		public Gajda.Controls.GajdaTextBox tbxName;
		public Gajda.Controls.DoubleTextBox dtbA3;
		private ucMaterial ucMaterial1;
		public Gajda.Controls.DoubleTextBox dtbFi;
		public Gajda.Controls.DoubleTextBox dtbTheta;
		public Gajda.Controls.DoubleTextBox dtbBeta;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.RadioButton rbRandom;
		private System.Windows.Forms.RadioButton rbPreferred;
	}
}
