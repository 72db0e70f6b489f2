namespace TorroDex
{
    partial class ImageToolPanel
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.btSPlus = new TelveTia.ImageButton();
            this.btSMinus = new TelveTia.ImageButton();
            this.btCPlus = new TelveTia.ImageButton();
            this.btCMinus = new TelveTia.ImageButton();
            this.btBPlus = new TelveTia.ImageButton();
            this.btBMinus = new TelveTia.ImageButton();
            this.btGrayScale = new System.Windows.Forms.Button();
            this.btReset = new System.Windows.Forms.Button();
            this.btUndo = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btSPlus
            // 
            this.btSPlus.BackColor = System.Drawing.Color.Transparent;
            this.btSPlus.CurrentImage = null;
            this.btSPlus.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btSPlus.FlatAppearance.BorderSize = 0;
            this.btSPlus.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.btSPlus.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btSPlus.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btSPlus.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btSPlus.ImageDown = null;
            this.btSPlus.ImageHover = null;
            this.btSPlus.ImageUp = null;
            this.btSPlus.Index = 0;
            this.btSPlus.Location = new System.Drawing.Point(166, 97);
            this.btSPlus.Name = "btSPlus";
            this.btSPlus.Size = new System.Drawing.Size(60, 24);
            this.btSPlus.TabIndex = 28;
            this.btSPlus.Text = "M";
            this.btSPlus.UseVisualStyleBackColor = false;
            this.btSPlus.Click += new System.EventHandler(this.btSPlus_Click);
            // 
            // btSMinus
            // 
            this.btSMinus.BackColor = System.Drawing.Color.Transparent;
            this.btSMinus.CurrentImage = null;
            this.btSMinus.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btSMinus.FlatAppearance.BorderSize = 0;
            this.btSMinus.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.btSMinus.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btSMinus.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btSMinus.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btSMinus.ImageDown = null;
            this.btSMinus.ImageHover = null;
            this.btSMinus.ImageUp = null;
            this.btSMinus.Index = 0;
            this.btSMinus.Location = new System.Drawing.Point(7, 97);
            this.btSMinus.Name = "btSMinus";
            this.btSMinus.Size = new System.Drawing.Size(60, 24);
            this.btSMinus.TabIndex = 27;
            this.btSMinus.Text = "P";
            this.btSMinus.UseVisualStyleBackColor = false;
            this.btSMinus.Click += new System.EventHandler(this.btSMinus_Click);
            // 
            // btCPlus
            // 
            this.btCPlus.BackColor = System.Drawing.Color.Transparent;
            this.btCPlus.CurrentImage = null;
            this.btCPlus.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btCPlus.FlatAppearance.BorderSize = 0;
            this.btCPlus.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.btCPlus.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btCPlus.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btCPlus.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btCPlus.ImageDown = null;
            this.btCPlus.ImageHover = null;
            this.btCPlus.ImageUp = null;
            this.btCPlus.Index = 0;
            this.btCPlus.Location = new System.Drawing.Point(166, 54);
            this.btCPlus.Name = "btCPlus";
            this.btCPlus.Size = new System.Drawing.Size(60, 24);
            this.btCPlus.TabIndex = 26;
            this.btCPlus.Text = "M";
            this.btCPlus.UseVisualStyleBackColor = false;
            this.btCPlus.Click += new System.EventHandler(this.btCPlus_Click);
            // 
            // btCMinus
            // 
            this.btCMinus.BackColor = System.Drawing.Color.Transparent;
            this.btCMinus.CurrentImage = null;
            this.btCMinus.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btCMinus.FlatAppearance.BorderSize = 0;
            this.btCMinus.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.btCMinus.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btCMinus.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btCMinus.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btCMinus.ImageDown = null;
            this.btCMinus.ImageHover = null;
            this.btCMinus.ImageUp = null;
            this.btCMinus.Index = 0;
            this.btCMinus.Location = new System.Drawing.Point(7, 54);
            this.btCMinus.Name = "btCMinus";
            this.btCMinus.Size = new System.Drawing.Size(60, 24);
            this.btCMinus.TabIndex = 25;
            this.btCMinus.Text = "P";
            this.btCMinus.UseVisualStyleBackColor = false;
            this.btCMinus.Click += new System.EventHandler(this.btCMinus_Click);
            // 
            // btBPlus
            // 
            this.btBPlus.BackColor = System.Drawing.Color.Transparent;
            this.btBPlus.CurrentImage = null;
            this.btBPlus.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btBPlus.FlatAppearance.BorderSize = 0;
            this.btBPlus.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.btBPlus.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btBPlus.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btBPlus.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btBPlus.ImageDown = null;
            this.btBPlus.ImageHover = null;
            this.btBPlus.ImageUp = null;
            this.btBPlus.Index = 0;
            this.btBPlus.Location = new System.Drawing.Point(166, 9);
            this.btBPlus.Name = "btBPlus";
            this.btBPlus.Size = new System.Drawing.Size(60, 24);
            this.btBPlus.TabIndex = 24;
            this.btBPlus.Text = "M";
            this.btBPlus.UseVisualStyleBackColor = false;
            this.btBPlus.Click += new System.EventHandler(this.btBPlus_Click);
            // 
            // btBMinus
            // 
            this.btBMinus.BackColor = System.Drawing.Color.Transparent;
            this.btBMinus.CurrentImage = null;
            this.btBMinus.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btBMinus.FlatAppearance.BorderSize = 0;
            this.btBMinus.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.btBMinus.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btBMinus.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btBMinus.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btBMinus.ImageDown = null;
            this.btBMinus.ImageHover = null;
            this.btBMinus.ImageUp = null;
            this.btBMinus.Index = 0;
            this.btBMinus.Location = new System.Drawing.Point(7, 9);
            this.btBMinus.Name = "btBMinus";
            this.btBMinus.Size = new System.Drawing.Size(60, 24);
            this.btBMinus.TabIndex = 23;
            this.btBMinus.Text = "P";
            this.btBMinus.UseVisualStyleBackColor = false;
            this.btBMinus.Click += new System.EventHandler(this.btBMinus_Click);
            // 
            // btGrayScale
            // 
            this.btGrayScale.Location = new System.Drawing.Point(63, 140);
            this.btGrayScale.Name = "btGrayScale";
            this.btGrayScale.Size = new System.Drawing.Size(63, 23);
            this.btGrayScale.TabIndex = 22;
            this.btGrayScale.Text = "Grayscale";
            this.btGrayScale.UseVisualStyleBackColor = true;
            this.btGrayScale.Click += new System.EventHandler(this.btGrayScale_Click);
            // 
            // btReset
            // 
            this.btReset.Location = new System.Drawing.Point(178, 140);
            this.btReset.Name = "btReset";
            this.btReset.Size = new System.Drawing.Size(46, 23);
            this.btReset.TabIndex = 21;
            this.btReset.Text = "Reset";
            this.btReset.UseVisualStyleBackColor = true;
            this.btReset.Click += new System.EventHandler(this.btReset_Click);
            // 
            // btUndo
            // 
            this.btUndo.Location = new System.Drawing.Point(129, 140);
            this.btUndo.Name = "btUndo";
            this.btUndo.Size = new System.Drawing.Size(46, 23);
            this.btUndo.TabIndex = 20;
            this.btUndo.Text = "Undo";
            this.btUndo.UseVisualStyleBackColor = true;
            this.btUndo.Click += new System.EventHandler(this.btUndo_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(89, 102);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(57, 13);
            this.label5.TabIndex = 19;
            this.label5.Text = "Sharpness";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(92, 59);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(48, 13);
            this.label4.TabIndex = 18;
            this.label4.Text = "Constast";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(89, 14);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(56, 13);
            this.label3.TabIndex = 17;
            this.label3.Text = "Brightness";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ImageToolPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btSPlus);
            this.Controls.Add(this.btSMinus);
            this.Controls.Add(this.btCPlus);
            this.Controls.Add(this.btCMinus);
            this.Controls.Add(this.btBPlus);
            this.Controls.Add(this.btBMinus);
            this.Controls.Add(this.btGrayScale);
            this.Controls.Add(this.btReset);
            this.Controls.Add(this.btUndo);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Name = "ImageToolPanel";
            this.Size = new System.Drawing.Size(236, 192);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private TelveTia.ImageButton btSPlus;
        private TelveTia.ImageButton btSMinus;
        private TelveTia.ImageButton btCPlus;
        private TelveTia.ImageButton btCMinus;
        private TelveTia.ImageButton btBPlus;
        private TelveTia.ImageButton btBMinus;
        private System.Windows.Forms.Button btGrayScale;
        private System.Windows.Forms.Button btReset;
        private System.Windows.Forms.Button btUndo;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
    }
}
