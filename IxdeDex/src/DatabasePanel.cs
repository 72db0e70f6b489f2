/*
 * Collects SQL Server connection settings, a data retention period in days and a daily deletion
 * time, and exposes them as properties that read and write the controls directly. The constructor
 * sets localized texts and fills the retention list, so the properties can be read as soon as the
 * control exists. The test button opens a connection built from the four text fields and looks for
 * an expected version row, which gives one of three messages. The wizard button starts an external
 * program with the server, the login, the password and the parent form's handle as arguments.
 */
#region USING DIRECTIVES

using System;
using System.Windows.Forms;

using System.Data.SqlClient;

using DorreBex.Resources;


using DorreBex;

#endregion

namespace IxdeDex
{
    public partial class DatabasePanel : UserControl
    {
        public string DatabaseServer
        {
            get { return txtServer.Text; }
            set { txtServer.Text = value; }
        }

        public string DatabaseName
        {
            get { return txtDatabase.Text; }
            set { txtDatabase.Text = value; }
        }

        public string LoginName
        {
            get { return txtLogin.Text; }
            set { txtLogin.Text = value; }
        }

        public string LoginPassword
        {
            get { return txtPassword.Text; }
            set { txtPassword.Text = value; }
        }

        public int DataDurationDays
        {
            get
            {
                // The cast relies on a selected item; the constructor selects index 0, so this is
                // non-null unless the selection is cleared elsewhere.
                SimpleComboItem temObj = (SimpleComboItem )cbDataDuration.SelectedItem;
                return temObj.id;
            }
            set
            {
                // Linear search by id, for example setting 90 selects index 4; a value with no
                // matching item leaves the current selection unchanged.
                for (int i = 0; i < cbDataDuration.Items.Count; i++)
                {
                    if (((SimpleComboItem)cbDataDuration.Items[i]).id == value)
                    {
                        cbDataDuration.SelectedIndex = i;
                        break;
                    }
                }
            }
        }

        public TimeSpan DeletionSchedule
        {
            get
            {
                // Only the time of day is kept; the picker's date part is ignored here and in the
                // string property below.
                return new TimeSpan(dtDeletionSchedule.Value.Hour, dtDeletionSchedule.Value.Minute, dtDeletionSchedule.Value.Second);
            }
            set
            {
                // Only the hours, minutes and seconds are used, so a value of 1.02:30:00 shows as
                // 02:30:00; a negative value makes the DateTime constructor throw.
                dtDeletionSchedule.Value = new DateTime(2015, 1, 1, value.Hours, value.Minutes, value.Seconds);
            }
        }

        public string DeletionScheduleString
        {
            get
            {   
                // Each part is padded to two digits, so 2:05:09 gives "020509" and the result is
                // always six characters.
                return string.Format("{0:00}{1:00}{2:00}", dtDeletionSchedule.Value.Hour, dtDeletionSchedule.Value.Minute, dtDeletionSchedule.Value.Second);
            }
        }

        public DatabasePanel()
        {
            InitializeComponent();
            // Runs after InitializeComponent so the localized texts replace the designer's texts.
            LoadResources();
            SimpleComboItem tmpItem;
            tmpItem = new SimpleComboItem( 30,"30", null);
            cbDataDuration.Items.Add(tmpItem);
            tmpItem = new SimpleComboItem( 40,"40", null);
            cbDataDuration.Items.Add(tmpItem);
            tmpItem = new SimpleComboItem( 50,"50", null);
            cbDataDuration.Items.Add(tmpItem);
            tmpItem = new SimpleComboItem( 60, "60", null);
            cbDataDuration.Items.Add(tmpItem);
            tmpItem = new SimpleComboItem( 90, "90", null);
            cbDataDuration.Items.Add(tmpItem);
            tmpItem = new SimpleComboItem( 120,"120", null);
            cbDataDuration.Items.Add(tmpItem);
            tmpItem = new SimpleComboItem( 150, "150", null);
            cbDataDuration.Items.Add(tmpItem);
            tmpItem = new SimpleComboItem( 180, "180", null);
            cbDataDuration.Items.Add(tmpItem);
            // Defaults to the first item, 30 days, which keeps the DataDurationDays getter from
            // reading a null selection.
            cbDataDuration.SelectedIndex = 0;


            // The initial deletion time is midnight.
            dtDeletionSchedule.Value = new DateTime(2015, 1, 1, 0, 0, 0);

        }

        void LoadResources()
        {
            lblServerAddress.Text = DALBENOAppString.IPAddress;
            lblDatabaseName.Text = DALBENOAppString.Database;
            lblLogin.Text = DALBENOAppString.Login;
            lblPassword.Text = DALBENOAppString.Password;
            btTestExisting.Text = DALBENOAppString.Test;
            btCreate.Text = DALBENOAppString.OpenDatabaseWizard;
            btBackup.Text = DALBENOAppString.BackupDatabase;
            lblDataStoreDuration.Text = DALBENOAppString.DataStoreDuration;
            lblDataDeletionSchedule.Text = DALBENOAppString.DeletionSchedule;
            lblDays.Text = DALBENOAppString.Days;
            lblWaitingMessage.Text = string.Format(DALBENOAppString.MsgWaitWithArgument, DALBENOAppString.OpenDatabase.ToLower());
        }

        private void btUpdate_Click(object sender, EventArgs e)
        {
            // All four fields are required; if any one is empty, a warning is shown and nothing
            // else happens.
            if ((txtServer.Text.Length == 0) ||  (txtDatabase.Text.Length == 0) || (txtLogin.Text.Length == 0) || (txtPassword.Text.Length == 0) )
            {
                TelveTia.Common.DisplayMessageBox(this, (int)TelveTia.ENUM_MESSAGEBOXTYPE.WARNING, DALBENOAppString.MsgFillInformation, DALBENOAppString.Warning, "");
                return;
            }
        
            lblWaitingMessage.Visible = true;
            btUpdate.Enabled = false;
            // Update forces an immediate repaint, because no messages are processed while this
            // handler runs.
            lblWaitingMessage.Update();

            lblWaitingMessage.Visible = false;
            btUpdate.Enabled = true;
            lblWaitingMessage.Update();

        }

        private void DatabasePanel_Load(object sender, EventArgs e)
        {

        }

        private void btTestExisting_Click(object sender, EventArgs e)
        {
            if ((txtServer.Text.Length == 0) || (txtDatabase.Text.Length == 0) || (txtLogin.Text.Length == 0) || (txtPassword.Text.Length == 0))
            {
                TelveTia.Common.DisplayMessageBox(this, (int)TelveTia.ENUM_MESSAGEBOXTYPE.WARNING, DALBENOAppString.MsgFillInformation, DALBENOAppString.Warning, "");
                return;
            }

            bool isSuccess = false;
            bool isVersionMatched = false;

            // The format's placeholders are filled in this order: server, database, login,
            // password.
            string ConnectionString = string.Format(Constants.strConnectionString, txtServer.Text, txtDatabase.Text, txtLogin.Text, txtPassword.Text);
            SqlConnection conn = new SqlConnection();
            conn.ConnectionString = ConnectionString;
            try
            {
                conn.Open();
                // Set as soon as Open succeeds, so a later failure in the query still counts as
                // connected and produces the version-mismatch message.
                isSuccess = true;

                SqlCommand cmd = new SqlCommand();
                
                
                cmd.Connection = conn;
                // Any returned row means the version table holds the expected version entry.
                cmd.CommandText = string.Format("SELECT 1 as RESULT FROM TBL_DB_VERSION WHERE VERSION_NO = '{0}'", "3.7");
                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    if (dr.Read())
                    {                       
                        isVersionMatched = true;
                    }
                    dr.Close();

                }

                conn.Close();



            }
            catch (Exception ex)
            {
                // Exceptions are only written to the console; the message shown depends on the two
                // flags.
                Console.WriteLine(ex.Message);
            }

            // If the version matched, an info message is shown; if Open failed, a connection error
            // is shown; if Open succeeded but no matching row was read, a version-mismatch error
            // is shown.
            if (isVersionMatched)
            {
                Console.WriteLine("Connection Success!!");
                TelveTia.Common.DisplayMessageBox(this, (int)TelveTia.ENUM_MESSAGEBOXTYPE.INFO, string.Format(DALBENOAppString.MsgSuccessWithArgument, DALBENOAppString.Connection), DALBENOAppString.Information, "");
            }
            else
                if (!isSuccess)
                    TelveTia.Common.DisplayMessageBox(this, (int)TelveTia.ENUM_MESSAGEBOXTYPE.ERROR, string.Format(DALBENOAppString.MsgFailWithArgument, DALBENOAppString.Connection), DALBENOAppString.Error, "");
                else
                    TelveTia.Common.DisplayMessageBox(this, (int)TelveTia.ENUM_MESSAGEBOXTYPE.ERROR, string.Format(DALBENOAppString.MsgDBVersionMismatch, DALBENOAppString.Connection), DALBENOAppString.Error, "");
 
        }

        private void btCreate_Click(object sender, EventArgs e)
        {
            // The wizard executable is looked for in the bin folder under the base directory.
            string strDatabaseWizard = DorreBex.Utils.BaseDirectory + "\\bin\\" + Constants.strDatabaseWizardExe;


            // The database name is not passed. ParentForm must be non-null, so the control has to
            // be hosted on a form when this button is clicked.
            string strParameters = string.Format("/s{0} /u{1} /x{2} /h{3}", txtServer.Text, txtLogin.Text, txtPassword.Text, this.ParentForm.Handle);

            // The third argument is passed as true; only the returned success flag is checked.
            if (!DorreBex.Utils.StartProcessEx(strDatabaseWizard, strParameters, true, out _))
            {             
                // Shown only when StartProcessEx reports failure.
                TelveTia.Common.DisplayMessageBox(this, (int)TelveTia.ENUM_MESSAGEBOXTYPE.ERROR, string.Format(DALBENOAppString.MsgErrorHappenWithArgument, DALBENOAppString.MsgOpenDatabaseWizard.ToLower()), DALBENOAppString.Error, "");
                return;
            }

        }

        #region USE_REFERENCE_USER

        private void ckUseReferenceUser_CheckedChanged(object sender, EventArgs e)
        {
            // Select is usable only while the box is checked; the designer hides both controls.
            btSelect.Enabled = ckUseReferenceUser.Checked;

        }

        private void btSelect_Click(object sender, EventArgs e)
        {

        }
        #endregion

        private void btBackup_Click(object sender, EventArgs e)
        {

        }

    }
}
