using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace TelveTia.Designers {
    public class CollapseTabControlDesigner : ParentControlDesigner {
        public override void Initialize(IComponent component) {
            base.Initialize(component);
            if (this.Control is TelveTia.CollapseExpandPanel) {
                this.EnableDesignMode(((TelveTia.CollapseExpandPanel)(this.Control)).ContantsPanel, "ContantsPanel");
            }
        }
    }
}

namespace TelveTia {
    partial class CollapseExpandPanel {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CollapseExpandPanel));
            this.splitMain = new System.Windows.Forms.SplitContainer();
            this.bnTitle = new System.Windows.Forms.Button();
            this.ilControl = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.splitMain)).BeginInit();
            this.splitMain.Panel1.SuspendLayout();
            this.splitMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitMain
            // 
            this.splitMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitMain.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitMain.IsSplitterFixed = true;
            this.splitMain.Location = new System.Drawing.Point(0, 0);
            this.splitMain.Name = "splitMain";
            this.splitMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitMain.Panel1.Controls.Add(this.bnTitle);
            this.splitMain.Panel1MinSize = 20;
            this.splitMain.Panel2MinSize = 20;
            this.splitMain.Size = new System.Drawing.Size(226, 307);
            this.splitMain.SplitterDistance = 25;
            this.splitMain.TabIndex = 0;
            // 
            // bnTitle
            // 
            this.bnTitle.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bnTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bnTitle.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnTitle.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bnTitle.Location = new System.Drawing.Point(0, 0);
            this.bnTitle.Name = "bnTitle";
            this.bnTitle.Size = new System.Drawing.Size(226, 25);
            this.bnTitle.TabIndex = 0;
            this.bnTitle.Text = "button1";
            this.bnTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bnTitle.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.bnTitle.UseVisualStyleBackColor = true;
            this.bnTitle.SizeChanged += new System.EventHandler(this.bnTitle_SizeChanged);
            this.bnTitle.Click += new System.EventHandler(this.bnTitle_Click);
            // 
            // ilControl
            // 
            this.ilControl.Images.AddStrip((System.Drawing.Image)(resources.GetObject("ilControl.ImageStrip")));
            this.ilControl.TransparentColor = System.Drawing.Color.Black;
            this.ilControl.Images.SetKeyName(0, "expanded");
            this.ilControl.Images.SetKeyName(1, "collapsed");
            // 
            // CollapseExpandPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitMain);
            this.Name = "CollapseExpandPanel";
            this.Size = new System.Drawing.Size(226, 307);
            this.Load += new System.EventHandler(this.ucCollapseExpandPanel_Load);
            this.splitMain.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitMain)).EndInit();
            this.splitMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.SplitContainer splitMain;
        private System.Windows.Forms.Button bnTitle;
        private System.Windows.Forms.ImageList ilControl;
    }
}
