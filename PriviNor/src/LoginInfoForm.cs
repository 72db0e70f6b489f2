/*
 * Shows a borderless, topmost popup of the current login. At construction it is cut down from a
 * wide designer layout to one panel holding the login ID, the login time and the Switch User,
 * Close and hidden change-password buttons. The caller fills the write-only properties, then calls
 * ShowEx to place and show it non-modally. Load swaps the designer texts for DALBENOAppString
 * values, and Paint draws the frame the borderless form lacks. Each button handler stores a
 * DialogResult and, for the two action buttons, an ENUM_LOGININFORESULT read through ExtraResult,
 * then closes the form; the e-mail link starts a mailto URL and closes it too.
 */
using System;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;

using DorreBex.Resources;

namespace PriviNor
{
    public class LoginInfoForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Nothing in InitializeComponent assigns this, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox pbPicture;
        private System.Windows.Forms.Button btSwitchUser;
        private System.Windows.Forms.Label lblNameTitle;
        private System.Windows.Forms.Label lblDepartmentTitle;
        private System.Windows.Forms.Label lblUserIDTitle;
        private System.Windows.Forms.Label lblEmailTitle;
        private System.Windows.Forms.Label lblLoginIDTitle;
        private System.Windows.Forms.Label lblLoginTimeTitle;
        private System.Windows.Forms.Button btClose;
        private System.Windows.Forms.Label lblLoginTime;
        private System.Windows.Forms.Label lblLoginID;
        private System.Windows.Forms.Label lblUserID;
        private System.Windows.Forms.Label lblDepartment;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.LinkLabel lblEmail;
        /// <summary>
        /// The only area left visible once the constructor shrinks the form; it holds the login ID
        /// and time labels and the three buttons, so anything added for the compact view must go
        /// inside it.
        /// </summary>
        private System.Windows.Forms.Panel pnSmall;
        private System.Windows.Forms.Button btChangePassword;

        // ユーザー切り替えボタンを押されたか
        private LoginInfoForm.ENUM_LOGININFORESULT m_enumResult;
        /// <summary>
        /// Tells the caller which button closed the form, alongside DialogResult.
        /// </summary>
        public enum ENUM_LOGININFORESULT
        {
            NONE = 0,
            SWITCHUSER = 1,
            CHANGEPASSWORD = 2,
        };

        public LoginInfoForm()
        {
            InitializeComponent();

            // The panel moves to (1,1) and the form shrinks to the panel plus 4 pixels (266x121
            // becomes 270x125), leaving a margin for the border drawn in the Paint handler.
            pnSmall.Location = new Point(1, 1);
            this.ClientSize = new Size(pnSmall.Width + 4, pnSmall.Height + 4);

            // Hiding is needed because pbPicture still lies inside the shrunken client area, and
            // it was added to Controls before pnSmall, so it would sit on top of the panel.
            pbPicture.Visible = false;
            lblNameTitle.Visible = false;
            lblUserIDTitle.Visible = false;
            lblDepartmentTitle.Visible = false;
            lblEmailTitle.Visible = false;
            // The password button is hidden, so CHANGEPASSWORD is only reported if another caller
            // makes it visible.
            btChangePassword.Visible = false;

        }

        /// <summary>
        /// Stays NONE after the Close button or the e-mail link, so callers should check it only
        /// when DialogResult is OK.
        /// </summary>
        public LoginInfoForm.ENUM_LOGININFORESULT ExtraResult
        {
            get
            {
                return this.m_enumResult;
            }
        }

        /// <summary>
        /// These setters copy values straight into controls of the wide layout. lblName,
        /// lblDepartment and lblEmail start at x 236 or 237, under pnSmall, which was added to
        /// Controls before them and so sits above them in z-order.
        /// </summary>
        public string UserName
        {
            set
            {
                lblName.Text = value;
            }
        }
        public string DepartmentName
        {
            set
            {
                lblDepartment.Text = value;
            }
        }
        public string Email
        {
            set
            {
                // The link handler builds its mailto address from this text, so whatever is set
                // here is what the mail program receives.
                lblEmail.Text = value;
            }
        }
        /// <summary>
        /// LoginID and LoginTime feed the two value labels inside pnSmall, which are the values the
        /// compact view actually shows.
        /// </summary>
        public string LoginID
        {
            set
            {
                lblLoginID.Text = value;

            }
        }
        public string UserID
        {
            set
            {
                lblUserID.Text = value;

            }
        }
        public string LoginTime
        {
            set
            {
                lblLoginTime.Text = value;
            }
        }
        /// <summary>
        /// Replaces the designer's resource image in pbPicture, which the constructor hides.
        /// </summary>
        public System.Drawing.Image UserPhoto
        {
            set
            {
                pbPicture.Image = value;
            }
        }
        /// <summary>
        /// The owner argument is not used, and the location only takes effect because StartPosition
        /// is Manual.
        /// </summary>
        public void ShowEx(IWin32Window owner, int x, int y)
        {
            this.Location = new Point(x, y);
            // Show returns at once, so the outcome is known only after the form closes, for
            // example from its FormClosed event.
            this.Show();
        }

        /// <summary>
        /// ユーザー切り替えボタンが押されたことをローカル変数に設定して、
        /// メインフォームに通知する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btSwitchUser_Click(object sender, System.EventArgs e)
        {
            // The result is set before Close so the caller can read it once the form has closed.
            m_enumResult = ENUM_LOGININFORESULT.SWITCHUSER;
            this.DialogResult = DialogResult.OK;
            // Setting DialogResult closes a form only when it was opened with ShowDialog; ShowEx
            // uses Show, so the explicit Close is what removes it.
            this.Close();
        }

        private void LoginInfoForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            Console.WriteLine("LoginInfoForm_Closed ... ");

        }

        private void LoginInfoForm_Load(object sender, System.EventArgs e)
        {
            Console.WriteLine("LoginInfoForm_Load ... ");

            // These texts replace the designer defaults at load time, so values set in the
            // designer never reach the user.
            lblNameTitle.Text = DALBENOAppString.Name;
            lblUserIDTitle.Text = DALBENOAppString.Num;
            lblDepartmentTitle.Text = DALBENOAppString.Department;
            lblEmailTitle.Text = DALBENOAppString.Email;
            // Both login titles are built from two strings joined by one space rather than taken
            // from a single resource.
            lblLoginIDTitle.Text = DALBENOAppString.Login + " " + DALBENOAppString.ID;
            lblLoginTimeTitle.Text = DALBENOAppString.Login + " " + DALBENOAppString.Time;
            btChangePassword.Text = DALBENOAppString.ChangePassword;
            btSwitchUser.Text = DALBENOAppString.SwitchUser;
            btClose.Text = DALBENOAppString.Close;


        }

        /// <summary>
        /// 閉じるボタンが押されたことをメインフォームに通知する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btClose_Click(object sender, System.EventArgs e)
        {
            // Close reports Cancel and leaves ExtraResult at NONE.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void LoginInfoForm_Paint(object sender, PaintEventArgs e)
        {
            // With the 270x125 client area, Inflate(-1,-1) gives a rectangle at (1,1) of 268x123,
            // and DrawBorder draws inside that rectangle.
            Rectangle rc = this.ClientRectangle;
            // 一回目の1では足りない。
            rc.Inflate(-1,-1);
            // FormBorderStyle is None, so this gray line is the form's only visible frame, and it
            // is drawn again on every Paint.
            ControlPaint.DrawBorder(e.Graphics, rc, Color.DarkGray, ButtonBorderStyle.Solid);
        }

        private void lblEmail_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            //メールプログラムを起動する
            string url = "mailto:" + lblEmail.Text;
            try
            {
                // Any exception thrown by Process.Start is caught below, so the warning is shown
                // and the popup still closes.
                Process.Start(url);
            }
            catch (Exception ex)
            {
                // The exception text goes only to the console; the user sees the fixed
                // MsgInvalidURL and Warning strings.
                Console.WriteLine(ex.Message);
                //エラーメッセージを表示
                TelveTia.Common.DisplayMessageBox(this, (int)TelveTia.ENUM_MESSAGEBOXTYPE.WARNING,
                    DALBENOAppString.MsgInvalidURL, DALBENOAppString.Warning, "");
            }

            // The form closes whether or not the mail program started, without setting
            // DialogResult or ExtraResult.
            this.Close();
        }

        /// <summary>
        /// パスワード変更ボタンが押されたことをローカル変数に設定して、
        /// メインフォームに通知する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btChangePassword_Click(object sender, System.EventArgs e)
        {
            // The result is set before Close so the caller can read it once the form has closed.
            m_enumResult = ENUM_LOGININFORESULT.CHANGEPASSWORD;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        #region Component Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the component cleanup depends on disposing; base.Dispose runs either way.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoginInfoForm));
            this.pbPicture = new System.Windows.Forms.PictureBox();
            this.btSwitchUser = new System.Windows.Forms.Button();
            this.lblNameTitle = new System.Windows.Forms.Label();
            this.lblDepartmentTitle = new System.Windows.Forms.Label();
            this.lblUserIDTitle = new System.Windows.Forms.Label();
            this.lblEmailTitle = new System.Windows.Forms.Label();
            this.lblLoginIDTitle = new System.Windows.Forms.Label();
            this.lblLoginTimeTitle = new System.Windows.Forms.Label();
            this.btClose = new System.Windows.Forms.Button();
            this.lblLoginTime = new System.Windows.Forms.Label();
            this.lblLoginID = new System.Windows.Forms.Label();
            this.lblUserID = new System.Windows.Forms.Label();
            this.lblDepartment = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.lblEmail = new System.Windows.Forms.LinkLabel();
            this.pnSmall = new System.Windows.Forms.Panel();
            this.btChangePassword = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pbPicture)).BeginInit();
            this.pnSmall.SuspendLayout();
            this.SuspendLayout();
            // 
            // pbPicture
            // 
            this.pbPicture.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbPicture.Image = ((System.Drawing.Image)(resources.GetObject("pbPicture.Image")));
            this.pbPicture.Location = new System.Drawing.Point(20, 22);
            this.pbPicture.Name = "pbPicture";
            this.pbPicture.Size = new System.Drawing.Size(108, 108);
            this.pbPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbPicture.TabIndex = 0;
            this.pbPicture.TabStop = false;
            // 
            // btSwitchUser
            // 
            this.btSwitchUser.Location = new System.Drawing.Point(127, 88);
            this.btSwitchUser.Name = "btSwitchUser";
            this.btSwitchUser.Size = new System.Drawing.Size(78, 23);
            this.btSwitchUser.TabIndex = 1;
            this.btSwitchUser.Text = "Switch User";
            this.btSwitchUser.UseVisualStyleBackColor = true;
            this.btSwitchUser.Click += new System.EventHandler(this.btSwitchUser_Click);
            // 
            // lblNameTitle
            // 
            this.lblNameTitle.AutoSize = true;
            this.lblNameTitle.Location = new System.Drawing.Point(145, 27);
            this.lblNameTitle.Name = "lblNameTitle";
            this.lblNameTitle.Size = new System.Drawing.Size(35, 13);
            this.lblNameTitle.TabIndex = 2;
            this.lblNameTitle.Text = "Name";
            // 
            // lblDepartmentTitle
            // 
            this.lblDepartmentTitle.AutoSize = true;
            this.lblDepartmentTitle.Location = new System.Drawing.Point(145, 60);
            this.lblDepartmentTitle.Name = "lblDepartmentTitle";
            this.lblDepartmentTitle.Size = new System.Drawing.Size(62, 13);
            this.lblDepartmentTitle.TabIndex = 3;
            this.lblDepartmentTitle.Text = "Department";
            // 
            // lblUserIDTitle
            // 
            this.lblUserIDTitle.AutoSize = true;
            this.lblUserIDTitle.Location = new System.Drawing.Point(23, 192);
            this.lblUserIDTitle.Name = "lblUserIDTitle";
            this.lblUserIDTitle.Size = new System.Drawing.Size(24, 13);
            this.lblUserIDTitle.TabIndex = 4;
            this.lblUserIDTitle.Text = "No.";
            this.lblUserIDTitle.Visible = false;
            // 
            // lblEmailTitle
            // 
            this.lblEmailTitle.AutoSize = true;
            this.lblEmailTitle.Location = new System.Drawing.Point(145, 93);
            this.lblEmailTitle.Name = "lblEmailTitle";
            this.lblEmailTitle.Size = new System.Drawing.Size(32, 13);
            this.lblEmailTitle.TabIndex = 5;
            this.lblEmailTitle.Text = "Email";
            // 
            // lblLoginIDTitle
            // 
            this.lblLoginIDTitle.AutoSize = true;
            this.lblLoginIDTitle.Location = new System.Drawing.Point(27, 19);
            this.lblLoginIDTitle.Name = "lblLoginIDTitle";
            this.lblLoginIDTitle.Size = new System.Drawing.Size(44, 13);
            this.lblLoginIDTitle.TabIndex = 6;
            this.lblLoginIDTitle.Text = "LoginID";
            // 
            // lblLoginTimeTitle
            // 
            this.lblLoginTimeTitle.AutoSize = true;
            this.lblLoginTimeTitle.Location = new System.Drawing.Point(27, 52);
            this.lblLoginTimeTitle.Name = "lblLoginTimeTitle";
            this.lblLoginTimeTitle.Size = new System.Drawing.Size(59, 13);
            this.lblLoginTimeTitle.TabIndex = 7;
            this.lblLoginTimeTitle.Text = "Login Time";
            // 
            // btClose
            // 
            this.btClose.Location = new System.Drawing.Point(208, 88);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(50, 23);
            this.btClose.TabIndex = 8;
            this.btClose.Text = "Close";
            this.btClose.UseVisualStyleBackColor = true;
            this.btClose.Click += new System.EventHandler(this.btClose_Click);
            // 
            // lblLoginTime
            // 
            this.lblLoginTime.AutoSize = true;
            this.lblLoginTime.Location = new System.Drawing.Point(118, 53);
            this.lblLoginTime.Name = "lblLoginTime";
            this.lblLoginTime.Size = new System.Drawing.Size(59, 13);
            this.lblLoginTime.TabIndex = 14;
            this.lblLoginTime.Text = "Login Time";
            // 
            // lblLoginID
            // 
            this.lblLoginID.AutoSize = true;
            this.lblLoginID.Location = new System.Drawing.Point(118, 20);
            this.lblLoginID.Name = "lblLoginID";
            this.lblLoginID.Size = new System.Drawing.Size(44, 13);
            this.lblLoginID.TabIndex = 13;
            this.lblLoginID.Text = "LoginID";
            // 
            // lblUserID
            // 
            this.lblUserID.AutoSize = true;
            this.lblUserID.Location = new System.Drawing.Point(114, 193);
            this.lblUserID.Name = "lblUserID";
            this.lblUserID.Size = new System.Drawing.Size(24, 13);
            this.lblUserID.TabIndex = 11;
            this.lblUserID.Text = "No.";
            this.lblUserID.Visible = false;
            // 
            // lblDepartment
            // 
            this.lblDepartment.AutoSize = true;
            this.lblDepartment.Location = new System.Drawing.Point(236, 61);
            this.lblDepartment.Name = "lblDepartment";
            this.lblDepartment.Size = new System.Drawing.Size(62, 13);
            this.lblDepartment.TabIndex = 10;
            this.lblDepartment.Text = "Department";
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(236, 28);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(35, 13);
            this.lblName.TabIndex = 9;
            this.lblName.Text = "Name";
            // 
            // lblEmail
            // 
            this.lblEmail.AutoSize = true;
            this.lblEmail.Location = new System.Drawing.Point(237, 93);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new System.Drawing.Size(32, 13);
            this.lblEmail.TabIndex = 15;
            this.lblEmail.TabStop = true;
            this.lblEmail.Text = "Email";
            this.lblEmail.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblEmail_LinkClicked);
            // 
            // pnSmall
            // 
            this.pnSmall.BackColor = System.Drawing.SystemColors.Control;
            this.pnSmall.Controls.Add(this.btChangePassword);
            this.pnSmall.Controls.Add(this.lblLoginID);
            this.pnSmall.Controls.Add(this.btSwitchUser);
            this.pnSmall.Controls.Add(this.lblLoginTime);
            this.pnSmall.Controls.Add(this.lblLoginIDTitle);
            this.pnSmall.Controls.Add(this.lblLoginTimeTitle);
            this.pnSmall.Controls.Add(this.btClose);
            this.pnSmall.Location = new System.Drawing.Point(117, 111);
            this.pnSmall.Name = "pnSmall";
            this.pnSmall.Size = new System.Drawing.Size(266, 121);
            this.pnSmall.TabIndex = 16;
            // 
            // btChangePassword
            // 
            this.btChangePassword.Location = new System.Drawing.Point(16, 88);
            this.btChangePassword.Name = "btChangePassword";
            this.btChangePassword.Size = new System.Drawing.Size(107, 23);
            this.btChangePassword.TabIndex = 15;
            this.btChangePassword.Text = "change password";
            this.btChangePassword.UseVisualStyleBackColor = true;
            this.btChangePassword.Click += new System.EventHandler(this.btChangePassword_Click);
            // 
            // LoginInfoForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(388, 235);
            this.Controls.Add(this.pbPicture);
            this.Controls.Add(this.pnSmall);
            this.Controls.Add(this.lblEmail);
            this.Controls.Add(this.lblUserID);
            this.Controls.Add(this.lblDepartment);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.lblEmailTitle);
            this.Controls.Add(this.lblUserIDTitle);
            this.Controls.Add(this.lblDepartmentTitle);
            this.Controls.Add(this.lblNameTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Location = new System.Drawing.Point(500, 500);
            this.Name = "LoginInfoForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Email";
            this.TopMost = true;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.LoginInfoForm_FormClosed);
            this.Load += new System.EventHandler(this.LoginInfoForm_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.LoginInfoForm_Paint);
            ((System.ComponentModel.ISupportInitialize)(this.pbPicture)).EndInit();
            this.pnSmall.ResumeLayout(false);
            this.pnSmall.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
