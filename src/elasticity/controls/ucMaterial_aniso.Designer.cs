namespace NORRONEX.Solvitra.elasticity.controls
{
    partial class ucMaterial_aniso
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
            this.L = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.dtbL35 = new Gajda.Controls.DoubleTextBox();
            this.dtbL55 = new Gajda.Controls.DoubleTextBox();
            this.dtbL45 = new Gajda.Controls.DoubleTextBox();
            this.dtbL05 = new Gajda.Controls.DoubleTextBox();
            this.dtbL25 = new Gajda.Controls.DoubleTextBox();
            this.dtbL15 = new Gajda.Controls.DoubleTextBox();
            this.dtbL34 = new Gajda.Controls.DoubleTextBox();
            this.dtbL54 = new Gajda.Controls.DoubleTextBox();
            this.dtbL44 = new Gajda.Controls.DoubleTextBox();
            this.dtbL04 = new Gajda.Controls.DoubleTextBox();
            this.dtbL24 = new Gajda.Controls.DoubleTextBox();
            this.dtbL14 = new Gajda.Controls.DoubleTextBox();
            this.dtbL33 = new Gajda.Controls.DoubleTextBox();
            this.dtbL53 = new Gajda.Controls.DoubleTextBox();
            this.dtbL43 = new Gajda.Controls.DoubleTextBox();
            this.dtbL03 = new Gajda.Controls.DoubleTextBox();
            this.dtbL23 = new Gajda.Controls.DoubleTextBox();
            this.dtbL13 = new Gajda.Controls.DoubleTextBox();
            this.dtbL32 = new Gajda.Controls.DoubleTextBox();
            this.dtbL52 = new Gajda.Controls.DoubleTextBox();
            this.dtbL42 = new Gajda.Controls.DoubleTextBox();
            this.dtbL02 = new Gajda.Controls.DoubleTextBox();
            this.dtbL22 = new Gajda.Controls.DoubleTextBox();
            this.dtbL12 = new Gajda.Controls.DoubleTextBox();
            this.dtbL31 = new Gajda.Controls.DoubleTextBox();
            this.dtbL51 = new Gajda.Controls.DoubleTextBox();
            this.dtbL41 = new Gajda.Controls.DoubleTextBox();
            this.dtbL01 = new Gajda.Controls.DoubleTextBox();
            this.dtbL21 = new Gajda.Controls.DoubleTextBox();
            this.dtbL11 = new Gajda.Controls.DoubleTextBox();
            this.dtbL30 = new Gajda.Controls.DoubleTextBox();
            this.dtbL50 = new Gajda.Controls.DoubleTextBox();
            this.dtbL40 = new Gajda.Controls.DoubleTextBox();
            this.dtbL00 = new Gajda.Controls.DoubleTextBox();
            this.dtbL20 = new Gajda.Controls.DoubleTextBox();
            this.dtbL10 = new Gajda.Controls.DoubleTextBox();
            this.SuspendLayout();
            // 
            // L
            // 
            this.L.Location = new System.Drawing.Point(-2, 89);
            this.L.Name = "L";
            this.L.Size = new System.Drawing.Size(25, 20);
            this.L.TabIndex = 72;
            this.L.Text = "L =";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(30, -6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(10, 211);
            this.label1.TabIndex = 73;
            this.label1.Text = "_|||||||||||||¯";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(682, -6);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(13, 211);
            this.label2.TabIndex = 74;
            this.label2.Text = "_  |  |  |  |  |  |  |  |  |  |  |  |  | ¯";
            // 
            // dtbL35
            // 
            this.dtbL35.Location = new System.Drawing.Point(576, 98);
            this.dtbL35.Minimum = 0;
            this.dtbL35.Name = "dtbL35";
            this.dtbL35.Size = new System.Drawing.Size(100, 20);
            this.dtbL35.TabIndex = 71;
            this.dtbL35.ValueChanged += new System.EventHandler(this.dtbL_ValueChanged);
            // 
            // dtbL55
            // 
            this.dtbL55.Location = new System.Drawing.Point(576, 150);
            this.dtbL55.Minimum = 0;
            this.dtbL55.Name = "dtbL55";
            this.dtbL55.Size = new System.Drawing.Size(100, 20);
            this.dtbL55.TabIndex = 69;
            this.dtbL55.ValueChanged += new System.EventHandler(this.dtbL_ValueChanged);
            // 
            // dtbL45
            // 
            this.dtbL45.Location = new System.Drawing.Point(576, 124);
            this.dtbL45.Minimum = 0;
            this.dtbL45.Name = "dtbL45";
            this.dtbL45.Size = new System.Drawing.Size(100, 20);
            this.dtbL45.TabIndex = 70;
            this.dtbL45.ValueChanged += new System.EventHandler(this.dtbL_ValueChanged);
            // 
            // dtbL05
            // 
            this.dtbL05.Location = new System.Drawing.Point(576, 20);
            this.dtbL05.Minimum = 0;
            this.dtbL05.Name = "dtbL05";
            this.dtbL05.Size = new System.Drawing.Size(100, 20);
            this.dtbL05.TabIndex = 68;
            this.dtbL05.ValueChanged += new System.EventHandler(this.dtbL_ValueChanged);
            // 
            // dtbL25
            // 
            this.dtbL25.Location = new System.Drawing.Point(576, 72);
            this.dtbL25.Minimum = 0;
            this.dtbL25.Name = "dtbL25";
            this.dtbL25.Size = new System.Drawing.Size(100, 20);
            this.dtbL25.TabIndex = 66;
            this.dtbL25.ValueChanged += new System.EventHandler(this.dtbL_ValueChanged);
            // 
            // dtbL15
            // 
            this.dtbL15.Location = new System.Drawing.Point(576, 46);
            this.dtbL15.Minimum = 0;
            this.dtbL15.Name = "dtbL15";
            this.dtbL15.Size = new System.Drawing.Size(100, 20);
            this.dtbL15.TabIndex = 67;
            this.dtbL15.ValueChanged += new System.EventHandler(this.dtbL_ValueChanged);
            // 
            // dtbL34
            // 
            this.dtbL34.Location = new System.Drawing.Point(470, 98);
            this.dtbL34.Minimum = 0;
            this.dtbL34.Name = "dtbL34";
            this.dtbL34.Size = new System.Drawing.Size(100, 20);
            this.dtbL34.TabIndex = 65;
            this.dtbL34.ValueChanged += new System.EventHandler(this.dtbL_ValueChanged);
            // 
            // dtbL54
            // 
            this.dtbL54.Enabled = false;
            this.dtbL54.Location = new System.Drawing.Point(470, 150);
            this.dtbL54.Minimum = 0;
            this.dtbL54.Name = "dtbL54";
            this.dtbL54.Size = new System.Drawing.Size(100, 20);
            this.dtbL54.TabIndex = 63;
            // 
            // dtbL44
            // 
            this.dtbL44.Location = new System.Drawing.Point(470, 124);
            this.dtbL44.Minimum = 0;
            this.dtbL44.Name = "dtbL44";
            this.dtbL44.Size = new System.Drawing.Size(100, 20);
            this.dtbL44.TabIndex = 64;
            this.dtbL44.ValueChanged += new System.EventHandler(this.dtbL_ValueChanged);
            // 
            // dtbL04
            // 
            this.dtbL04.Location = new System.Drawing.Point(470, 20);
            this.dtbL04.Minimum = 0;
            this.dtbL04.Name = "dtbL04";
            this.dtbL04.Size = new System.Drawing.Size(100, 20);
            this.dtbL04.TabIndex = 62;
            this.dtbL04.ValueChanged += new System.EventHandler(this.dtbL_ValueChanged);
            // 
            // dtbL24
            // 
            this.dtbL24.Location = new System.Drawing.Point(470, 72);
            this.dtbL24.Minimum = 0;
            this.dtbL24.Name = "dtbL24";
            this.dtbL24.Size = new System.Drawing.Size(100, 20);
            this.dtbL24.TabIndex = 60;
            this.dtbL24.ValueChanged += new System.EventHandler(this.dtbL_ValueChanged);
            // 
            // dtbL14
            // 
            this.dtbL14.Location = new System.Drawing.Point(470, 46);
            this.dtbL14.Minimum = 0;
            this.dtbL14.Name = "dtbL14";
            this.dtbL14.Size = new System.Drawing.Size(100, 20);
            this.dtbL14.TabIndex = 61;
            this.dtbL14.ValueChanged += new System.EventHandler(this.dtbL_ValueChanged);
            // 
            // dtbL33
            // 
            this.dtbL33.Location = new System.Drawing.Point(364, 98);
            this.dtbL33.Minimum = 0;
            this.dtbL33.Name = "dtbL33";
            this.dtbL33.Size = new System.Drawing.Size(100, 20);
            this.dtbL33.TabIndex = 59;
            this.dtbL33.ValueChanged += new System.EventHandler(this.dtbL_ValueChanged);
            // 
            // dtbL53
            // 
            this.dtbL53.Enabled = false;
            this.dtbL53.Location = new System.Drawing.Point(364, 150);
            this.dtbL53.Minimum = 0;
            this.dtbL53.Name = "dtbL53";
            this.dtbL53.Size = new System.Drawing.Size(100, 20);
            this.dtbL53.TabIndex = 57;
            // 
            // dtbL43
            // 
            this.dtbL43.Enabled = false;
            this.dtbL43.Location = new System.Drawing.Point(364, 124);
            this.dtbL43.Minimum = 0;
            this.dtbL43.Name = "dtbL43";
            this.dtbL43.Size = new System.Drawing.Size(100, 20);
            this.dtbL43.TabIndex = 58;
            // 
            // dtbL03
            // 
            this.dtbL03.Location = new System.Drawing.Point(364, 20);
            this.dtbL03.Minimum = 0;
            this.dtbL03.Name = "dtbL03";
            this.dtbL03.Size = new System.Drawing.Size(100, 20);
            this.dtbL03.TabIndex = 56;
            this.dtbL03.ValueChanged += new System.EventHandler(this.dtbL_ValueChanged);
            // 
            // dtbL23
            // 
            this.dtbL23.Location = new System.Drawing.Point(364, 72);
            this.dtbL23.Minimum = 0;
            this.dtbL23.Name = "dtbL23";
            this.dtbL23.Size = new System.Drawing.Size(100, 20);
            this.dtbL23.TabIndex = 54;
            this.dtbL23.ValueChanged += new System.EventHandler(this.dtbL_ValueChanged);
            // 
            // dtbL13
            // 
            this.dtbL13.Location = new System.Drawing.Point(364, 46);
            this.dtbL13.Minimum = 0;
            this.dtbL13.Name = "dtbL13";
            this.dtbL13.Size = new System.Drawing.Size(100, 20);
            this.dtbL13.TabIndex = 55;
            this.dtbL13.ValueChanged += new System.EventHandler(this.dtbL_ValueChanged);
            // 
            // dtbL32
            // 
            this.dtbL32.Enabled = false;
            this.dtbL32.Location = new System.Drawing.Point(258, 98);
            this.dtbL32.Minimum = 0;
            this.dtbL32.Name = "dtbL32";
            this.dtbL32.Size = new System.Drawing.Size(100, 20);
            this.dtbL32.TabIndex = 53;
            // 
            // dtbL52
            // 
            this.dtbL52.Enabled = false;
            this.dtbL52.Location = new System.Drawing.Point(258, 150);
            this.dtbL52.Minimum = 0;
            this.dtbL52.Name = "dtbL52";
            this.dtbL52.Size = new System.Drawing.Size(100, 20);
            this.dtbL52.TabIndex = 51;
            // 
            // dtbL42
            // 
            this.dtbL42.Enabled = false;
            this.dtbL42.Location = new System.Drawing.Point(258, 124);
            this.dtbL42.Minimum = 0;
            this.dtbL42.Name = "dtbL42";
            this.dtbL42.Size = new System.Drawing.Size(100, 20);
            this.dtbL42.TabIndex = 52;
            // 
            // dtbL02
            // 
            this.dtbL02.Location = new System.Drawing.Point(258, 20);
            this.dtbL02.Minimum = 0;
            this.dtbL02.Name = "dtbL02";
            this.dtbL02.Size = new System.Drawing.Size(100, 20);
            this.dtbL02.TabIndex = 50;
            this.dtbL02.ValueChanged += new System.EventHandler(this.dtbL_ValueChanged);
            // 
            // dtbL22
            // 
            this.dtbL22.Location = new System.Drawing.Point(258, 72);
            this.dtbL22.Minimum = 0;
            this.dtbL22.Name = "dtbL22";
            this.dtbL22.Size = new System.Drawing.Size(100, 20);
            this.dtbL22.TabIndex = 48;
            this.dtbL22.ValueChanged += new System.EventHandler(this.dtbL_ValueChanged);
            // 
            // dtbL12
            // 
            this.dtbL12.Location = new System.Drawing.Point(258, 46);
            this.dtbL12.Minimum = 0;
            this.dtbL12.Name = "dtbL12";
            this.dtbL12.Size = new System.Drawing.Size(100, 20);
            this.dtbL12.TabIndex = 49;
            this.dtbL12.ValueChanged += new System.EventHandler(this.dtbL_ValueChanged);
            // 
            // dtbL31
            // 
            this.dtbL31.Enabled = false;
            this.dtbL31.Location = new System.Drawing.Point(152, 98);
            this.dtbL31.Minimum = 0;
            this.dtbL31.Name = "dtbL31";
            this.dtbL31.Size = new System.Drawing.Size(100, 20);
            this.dtbL31.TabIndex = 47;
            // 
            // dtbL51
            // 
            this.dtbL51.Enabled = false;
            this.dtbL51.Location = new System.Drawing.Point(152, 150);
            this.dtbL51.Minimum = 0;
            this.dtbL51.Name = "dtbL51";
            this.dtbL51.Size = new System.Drawing.Size(100, 20);
            this.dtbL51.TabIndex = 45;
            // 
            // dtbL41
            // 
            this.dtbL41.Enabled = false;
            this.dtbL41.Location = new System.Drawing.Point(152, 124);
            this.dtbL41.Minimum = 0;
            this.dtbL41.Name = "dtbL41";
            this.dtbL41.Size = new System.Drawing.Size(100, 20);
            this.dtbL41.TabIndex = 46;
            // 
            // dtbL01
            // 
            this.dtbL01.Location = new System.Drawing.Point(152, 20);
            this.dtbL01.Minimum = 0;
            this.dtbL01.Name = "dtbL01";
            this.dtbL01.Size = new System.Drawing.Size(100, 20);
            this.dtbL01.TabIndex = 44;
            this.dtbL01.ValueChanged += new System.EventHandler(this.dtbL_ValueChanged);
            // 
            // dtbL21
            // 
            this.dtbL21.Enabled = false;
            this.dtbL21.Location = new System.Drawing.Point(152, 72);
            this.dtbL21.Minimum = 0;
            this.dtbL21.Name = "dtbL21";
            this.dtbL21.Size = new System.Drawing.Size(100, 20);
            this.dtbL21.TabIndex = 42;
            // 
            // dtbL11
            // 
            this.dtbL11.Location = new System.Drawing.Point(152, 46);
            this.dtbL11.Minimum = 0;
            this.dtbL11.Name = "dtbL11";
            this.dtbL11.Size = new System.Drawing.Size(100, 20);
            this.dtbL11.TabIndex = 43;
            this.dtbL11.ValueChanged += new System.EventHandler(this.dtbL_ValueChanged);
            // 
            // dtbL30
            // 
            this.dtbL30.Enabled = false;
            this.dtbL30.Location = new System.Drawing.Point(46, 98);
            this.dtbL30.Minimum = 0;
            this.dtbL30.Name = "dtbL30";
            this.dtbL30.Size = new System.Drawing.Size(100, 20);
            this.dtbL30.TabIndex = 41;
            // 
            // dtbL50
            // 
            this.dtbL50.Enabled = false;
            this.dtbL50.Location = new System.Drawing.Point(46, 150);
            this.dtbL50.Minimum = 0;
            this.dtbL50.Name = "dtbL50";
            this.dtbL50.Size = new System.Drawing.Size(100, 20);
            this.dtbL50.TabIndex = 39;
            // 
            // dtbL40
            // 
            this.dtbL40.Enabled = false;
            this.dtbL40.Location = new System.Drawing.Point(46, 124);
            this.dtbL40.Minimum = 0;
            this.dtbL40.Name = "dtbL40";
            this.dtbL40.Size = new System.Drawing.Size(100, 20);
            this.dtbL40.TabIndex = 40;
            // 
            // dtbL00
            // 
            this.dtbL00.Location = new System.Drawing.Point(46, 20);
            this.dtbL00.Minimum = 0;
            this.dtbL00.Name = "dtbL00";
            this.dtbL00.Size = new System.Drawing.Size(100, 20);
            this.dtbL00.TabIndex = 38;
            this.dtbL00.ValueChanged += new System.EventHandler(this.dtbL_ValueChanged);
            // 
            // dtbL20
            // 
            this.dtbL20.Enabled = false;
            this.dtbL20.Location = new System.Drawing.Point(46, 72);
            this.dtbL20.Minimum = 0;
            this.dtbL20.Name = "dtbL20";
            this.dtbL20.Size = new System.Drawing.Size(100, 20);
            this.dtbL20.TabIndex = 36;
            // 
            // dtbL10
            // 
            this.dtbL10.Enabled = false;
            this.dtbL10.Location = new System.Drawing.Point(46, 46);
            this.dtbL10.Minimum = 0;
            this.dtbL10.Name = "dtbL10";
            this.dtbL10.Size = new System.Drawing.Size(100, 20);
            this.dtbL10.TabIndex = 37;
            // 
            // ucMaterial_aniso
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.L);
            this.Controls.Add(this.dtbL35);
            this.Controls.Add(this.dtbL55);
            this.Controls.Add(this.dtbL45);
            this.Controls.Add(this.dtbL05);
            this.Controls.Add(this.dtbL25);
            this.Controls.Add(this.dtbL15);
            this.Controls.Add(this.dtbL34);
            this.Controls.Add(this.dtbL54);
            this.Controls.Add(this.dtbL44);
            this.Controls.Add(this.dtbL04);
            this.Controls.Add(this.dtbL24);
            this.Controls.Add(this.dtbL14);
            this.Controls.Add(this.dtbL33);
            this.Controls.Add(this.dtbL53);
            this.Controls.Add(this.dtbL43);
            this.Controls.Add(this.dtbL03);
            this.Controls.Add(this.dtbL23);
            this.Controls.Add(this.dtbL13);
            this.Controls.Add(this.dtbL32);
            this.Controls.Add(this.dtbL52);
            this.Controls.Add(this.dtbL42);
            this.Controls.Add(this.dtbL02);
            this.Controls.Add(this.dtbL22);
            this.Controls.Add(this.dtbL12);
            this.Controls.Add(this.dtbL31);
            this.Controls.Add(this.dtbL51);
            this.Controls.Add(this.dtbL41);
            this.Controls.Add(this.dtbL01);
            this.Controls.Add(this.dtbL21);
            this.Controls.Add(this.dtbL11);
            this.Controls.Add(this.dtbL30);
            this.Controls.Add(this.dtbL50);
            this.Controls.Add(this.dtbL40);
            this.Controls.Add(this.dtbL00);
            this.Controls.Add(this.dtbL20);
            this.Controls.Add(this.dtbL10);
            this.Name = "ucMaterial_aniso";
            this.Size = new System.Drawing.Size(694, 184);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public Gajda.Controls.DoubleTextBox dtbL00;
        public Gajda.Controls.DoubleTextBox dtbL20;
        public Gajda.Controls.DoubleTextBox dtbL10;
        public Gajda.Controls.DoubleTextBox dtbL30;
        public Gajda.Controls.DoubleTextBox dtbL50;
        public Gajda.Controls.DoubleTextBox dtbL40;
        public Gajda.Controls.DoubleTextBox dtbL31;
        public Gajda.Controls.DoubleTextBox dtbL51;
        public Gajda.Controls.DoubleTextBox dtbL41;
        public Gajda.Controls.DoubleTextBox dtbL01;
        public Gajda.Controls.DoubleTextBox dtbL21;
        public Gajda.Controls.DoubleTextBox dtbL11;
        public Gajda.Controls.DoubleTextBox dtbL32;
        public Gajda.Controls.DoubleTextBox dtbL52;
        public Gajda.Controls.DoubleTextBox dtbL42;
        public Gajda.Controls.DoubleTextBox dtbL02;
        public Gajda.Controls.DoubleTextBox dtbL22;
        public Gajda.Controls.DoubleTextBox dtbL12;
        public Gajda.Controls.DoubleTextBox dtbL35;
        public Gajda.Controls.DoubleTextBox dtbL55;
        public Gajda.Controls.DoubleTextBox dtbL45;
        public Gajda.Controls.DoubleTextBox dtbL05;
        public Gajda.Controls.DoubleTextBox dtbL25;
        public Gajda.Controls.DoubleTextBox dtbL15;
        public Gajda.Controls.DoubleTextBox dtbL34;
        public Gajda.Controls.DoubleTextBox dtbL54;
        public Gajda.Controls.DoubleTextBox dtbL44;
        public Gajda.Controls.DoubleTextBox dtbL04;
        public Gajda.Controls.DoubleTextBox dtbL24;
        public Gajda.Controls.DoubleTextBox dtbL14;
        public Gajda.Controls.DoubleTextBox dtbL33;
        public Gajda.Controls.DoubleTextBox dtbL53;
        public Gajda.Controls.DoubleTextBox dtbL43;
        public Gajda.Controls.DoubleTextBox dtbL03;
        public Gajda.Controls.DoubleTextBox dtbL23;
        public Gajda.Controls.DoubleTextBox dtbL13;
        private System.Windows.Forms.Label L;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
    }
}
