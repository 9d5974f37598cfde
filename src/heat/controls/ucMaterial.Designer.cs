namespace NORRONEX.Solvitra.heat.controls
{
    partial class ucMaterial
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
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
            this.gbMaterial = new System.Windows.Forms.GroupBox();
            this.rbAnisotropic = new System.Windows.Forms.RadioButton();
            this.rbOrthotropic = new System.Windows.Forms.RadioButton();
            this.rbIsotropic = new System.Windows.Forms.RadioButton();
            this.dtbHC02 = new Gajda.Controls.DoubleTextBox();
            this.dtbHC22 = new Gajda.Controls.DoubleTextBox();
            this.dtbHC01 = new Gajda.Controls.DoubleTextBox();
            this.dtbHC21 = new Gajda.Controls.DoubleTextBox();
            this.dtbHC12 = new Gajda.Controls.DoubleTextBox();
            this.dtbHC00 = new Gajda.Controls.DoubleTextBox();
            this.dtbHC11 = new Gajda.Controls.DoubleTextBox();
            this.dtbHC20 = new Gajda.Controls.DoubleTextBox();
            this.dtbHC10 = new Gajda.Controls.DoubleTextBox();
            this.gbMaterial.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbMaterial
            // 
            this.gbMaterial.Controls.Add(this.rbAnisotropic);
            this.gbMaterial.Controls.Add(this.rbOrthotropic);
            this.gbMaterial.Controls.Add(this.rbIsotropic);
            this.gbMaterial.Controls.Add(this.dtbHC02);
            this.gbMaterial.Controls.Add(this.dtbHC22);
            this.gbMaterial.Controls.Add(this.dtbHC01);
            this.gbMaterial.Controls.Add(this.dtbHC21);
            this.gbMaterial.Controls.Add(this.dtbHC12);
            this.gbMaterial.Controls.Add(this.dtbHC00);
            this.gbMaterial.Controls.Add(this.dtbHC11);
            this.gbMaterial.Controls.Add(this.dtbHC20);
            this.gbMaterial.Controls.Add(this.dtbHC10);
            this.gbMaterial.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbMaterial.Location = new System.Drawing.Point(0, 0);
            this.gbMaterial.Name = "gbMaterial";
            this.gbMaterial.Size = new System.Drawing.Size(560, 90);
            this.gbMaterial.TabIndex = 2;
            this.gbMaterial.TabStop = false;
            this.gbMaterial.Text = "Conduction";
            // 
            // rbAnisotropic
            // 
            this.rbAnisotropic.AutoSize = true;
            this.rbAnisotropic.Location = new System.Drawing.Point(6, 66);
            this.rbAnisotropic.Name = "rbAnisotropic";
            this.rbAnisotropic.Size = new System.Drawing.Size(77, 17);
            this.rbAnisotropic.TabIndex = 2;
            this.rbAnisotropic.Text = "Anisotropic";
            this.rbAnisotropic.UseVisualStyleBackColor = true;
            this.rbAnisotropic.CheckedChanged += new System.EventHandler(this.rbIsotropic_CheckedChanged);
            // 
            // rbOrthotropic
            // 
            this.rbOrthotropic.AutoSize = true;
            this.rbOrthotropic.Location = new System.Drawing.Point(6, 43);
            this.rbOrthotropic.Name = "rbOrthotropic";
            this.rbOrthotropic.Size = new System.Drawing.Size(77, 17);
            this.rbOrthotropic.TabIndex = 1;
            this.rbOrthotropic.Text = "Orthotropic";
            this.rbOrthotropic.UseVisualStyleBackColor = true;
            this.rbOrthotropic.CheckedChanged += new System.EventHandler(this.rbIsotropic_CheckedChanged);
            // 
            // rbIsotropic
            // 
            this.rbIsotropic.AutoSize = true;
            this.rbIsotropic.Location = new System.Drawing.Point(6, 20);
            this.rbIsotropic.Name = "rbIsotropic";
            this.rbIsotropic.Size = new System.Drawing.Size(65, 17);
            this.rbIsotropic.TabIndex = 0;
            this.rbIsotropic.Text = "Isotropic";
            this.rbIsotropic.UseVisualStyleBackColor = true;
            this.rbIsotropic.CheckedChanged += new System.EventHandler(this.rbIsotropic_CheckedChanged);
            // 
            // dtbHC02
            // 
            this.dtbHC02.Location = new System.Drawing.Point(377, 17);
            this.dtbHC02.Minimum = 0D;
            this.dtbHC02.Name = "dtbHC02";
            this.dtbHC02.Size = new System.Drawing.Size(100, 20);
            this.dtbHC02.TabIndex = 5;
            this.dtbHC02.ValueChanged += new System.EventHandler(this.dtbK_ValueChanged);
            // 
            // dtbHC22
            // 
            this.dtbHC22.Location = new System.Drawing.Point(377, 63);
            this.dtbHC22.Minimum = 0D;
            this.dtbHC22.Name = "dtbHC22";
            this.dtbHC22.Size = new System.Drawing.Size(100, 20);
            this.dtbHC22.TabIndex = 8;
            this.dtbHC22.ValueChanged += new System.EventHandler(this.dtbK_ValueChanged);
            // 
            // dtbHC01
            // 
            this.dtbHC01.Location = new System.Drawing.Point(271, 17);
            this.dtbHC01.Minimum = 0D;
            this.dtbHC01.Name = "dtbHC01";
            this.dtbHC01.Size = new System.Drawing.Size(100, 20);
            this.dtbHC01.TabIndex = 4;
            this.dtbHC01.ValueChanged += new System.EventHandler(this.dtbK_ValueChanged);
            // 
            // dtbHC21
            // 
            this.dtbHC21.Enabled = false;
            this.dtbHC21.Location = new System.Drawing.Point(271, 63);
            this.dtbHC21.Minimum = 0D;
            this.dtbHC21.Name = "dtbHC21";
            this.dtbHC21.Size = new System.Drawing.Size(100, 20);
            this.dtbHC21.TabIndex = 1;
            this.dtbHC21.ValueChanged += new System.EventHandler(this.dtbK_ValueChanged);
            // 
            // dtbHC12
            // 
            this.dtbHC12.Location = new System.Drawing.Point(377, 40);
            this.dtbHC12.Minimum = 0D;
            this.dtbHC12.Name = "dtbHC12";
            this.dtbHC12.Size = new System.Drawing.Size(100, 20);
            this.dtbHC12.TabIndex = 7;
            this.dtbHC12.ValueChanged += new System.EventHandler(this.dtbK_ValueChanged);
            // 
            // dtbHC00
            // 
            this.dtbHC00.Location = new System.Drawing.Point(165, 17);
            this.dtbHC00.Minimum = 0D;
            this.dtbHC00.Name = "dtbHC00";
            this.dtbHC00.Size = new System.Drawing.Size(100, 20);
            this.dtbHC00.TabIndex = 3;
            this.dtbHC00.ValueChanged += new System.EventHandler(this.dtbK_ValueChanged);
            // 
            // dtbHC11
            // 
            this.dtbHC11.Location = new System.Drawing.Point(271, 40);
            this.dtbHC11.Minimum = 0D;
            this.dtbHC11.Name = "dtbHC11";
            this.dtbHC11.Size = new System.Drawing.Size(100, 20);
            this.dtbHC11.TabIndex = 6;
            this.dtbHC11.ValueChanged += new System.EventHandler(this.dtbK_ValueChanged);
            // 
            // dtbHC20
            // 
            this.dtbHC20.Enabled = false;
            this.dtbHC20.Location = new System.Drawing.Point(165, 63);
            this.dtbHC20.Minimum = 0D;
            this.dtbHC20.Name = "dtbHC20";
            this.dtbHC20.Size = new System.Drawing.Size(100, 20);
            this.dtbHC20.TabIndex = 1;
            this.dtbHC20.ValueChanged += new System.EventHandler(this.dtbK_ValueChanged);
            // 
            // dtbHC10
            // 
            this.dtbHC10.Enabled = false;
            this.dtbHC10.Location = new System.Drawing.Point(165, 40);
            this.dtbHC10.Minimum = 0D;
            this.dtbHC10.Name = "dtbHC10";
            this.dtbHC10.Size = new System.Drawing.Size(100, 20);
            this.dtbHC10.TabIndex = 1;
            this.dtbHC10.ValueChanged += new System.EventHandler(this.dtbK_ValueChanged);
            // 
            // ucMaterial
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbMaterial);
            this.Name = "ucMaterial";
            this.Size = new System.Drawing.Size(560, 90);
            this.gbMaterial.ResumeLayout(false);
            this.gbMaterial.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbMaterial;
        private System.Windows.Forms.RadioButton rbAnisotropic;
        private System.Windows.Forms.RadioButton rbOrthotropic;
        private System.Windows.Forms.RadioButton rbIsotropic;
        public Gajda.Controls.DoubleTextBox dtbHC02;
        public Gajda.Controls.DoubleTextBox dtbHC22;
        public Gajda.Controls.DoubleTextBox dtbHC01;
        public Gajda.Controls.DoubleTextBox dtbHC21;
        public Gajda.Controls.DoubleTextBox dtbHC12;
        public Gajda.Controls.DoubleTextBox dtbHC00;
        public Gajda.Controls.DoubleTextBox dtbHC11;
        public Gajda.Controls.DoubleTextBox dtbHC20;
        public Gajda.Controls.DoubleTextBox dtbHC10;
    }
}
