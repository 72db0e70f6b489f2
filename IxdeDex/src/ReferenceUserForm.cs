/*
 * Shows the reference user table in a list and lets the user edit, add and delete users and their
 * departments, each with a photo, against a SQL Server connection supplied by the caller. On load,
 * ReadDatabase fills the department combo box and then the user list. Selecting a user copies that
 * user's fields into the edit controls. Save writes the controls back to the selected item and to
 * the database, creating or renaming a department first when one was typed. Delete and Save set a
 * flag so that Close reports OK and the caller knows the table changed; in read-only mode the edit
 * and write buttons are disabled or hidden.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using DorreBex;
using System.IO;
using TelveTia;
using DorreBex.Resources;



namespace IxdeDex
{
    public partial class ReferenceUserForm : Form
    {
        /// <summary>
        /// Must be set and open before the form loads. Every query in the form runs on it, but only
        /// the two read paths skip their work when it is null.
        /// </summary>
        public SqlConnection Connection { get; set; }
        /// <summary>
        /// When true the form only browses: the edit controls stay disabled and New, Delete and
        /// Save are hidden.
        /// </summary>
        public bool UseUserReference { get; set; }
        /// <summary>
        /// USER_UID of the user to select after loading; if no row matches, the first user is
        /// selected instead.
        /// </summary>
        public int InitializeID { get; set; }

        /// <summary>
        /// Fallback picture shown for users with no stored photo and when nothing is selected; it
        /// stays null if the file could not be loaded.
        /// </summary>
        Image m_DefaultPhoto;

        /// <summary>
        /// Data source of the list box, so list positions and SelectedIndex refer to the same
        /// items; btUpdate_Click relies on this when it calls ElementAt.
        /// </summary>
        BindingList<ReferenceUserListItem> m_bindReferenceUserList = new BindingList<ReferenceUserListItem>();
        BindingList<ReferenceDeptListItem> m_bindReferenceDeptList = new BindingList<ReferenceDeptListItem>();

        /// <summary>
        /// Set after any successful save or delete and read by btClose_Click to choose the dialog
        /// result.
        /// </summary>
        bool m_bChangeFlag;

        public ReferenceUserForm()
        {
            InitializeComponent();
            InitializeDynamicComponent();
        }

        /// <summary>
        /// A failed load of the default photo is only logged, so the form still opens, with an
        /// empty picture box.
        /// </summary>
        private void InitializeDynamicComponent()
        {
            try
            {
                m_DefaultPhoto = Image.FromFile(Utils.BaseDirectory + "\\images\\setup\\photo.jpg");
                pbPhoto.Image = m_DefaultPhoto;
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("[ReferenceUserform : InitializeDynamicComponent] = " + ex.Message);
            }
        }

        /// <summary>
        /// Setting DialogResult closes a form shown with ShowDialog; OK tells the caller that
        /// something was written, Cancel that nothing changed.
        /// </summary>
        private void btClose_Click(object sender, EventArgs e)
        {
            if (m_bChangeFlag)
            {
                DialogResult = DialogResult.OK;
                return;
            }

            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Departments are read first so that the user selection below, which triggers
        /// SelectDeptItemByID, finds the combo box already filled.
        /// </summary>
        private void ReadDatabase()
        {
            ReadDeptDatabase();

            SqlConnection conn = Connection;

            // Position in the list of the user whose id equals InitializeID, or -1 while no such
            // user has been found.
            int Index = -1;
            int count = 0;

            if (conn != null)
            {

                // PHOTO is deliberately the first column so that ReadImageField can read it by
                // ordinal 0.
                SqlCommand command = new SqlCommand();
                command.Connection = conn;
                command.CommandText = string.Format("SELECT PHOTO, USER_UID, FIRST_NAME, LAST_NAME, EMAIL, PHONE_NO, DEPT_ID from {0}",
                    Constants.strTableReferenceUser);

                SqlDataReader dataReader = null;

                try
                {
                    dataReader = command.ExecuteReader();

                    while (dataReader.Read())
                    {
                        ReferenceUserListItem userItem = new ReferenceUserListItem();

                        // NULL columns become 0 or an empty string, so each item always has
                        // non-null text fields; a user with a NULL USER_UID gets index 0 and is
                        // treated like an unsaved user by Save and Delete.
                        userItem.index = Convert.IsDBNull(dataReader["USER_UID"]) ? 0 : Convert.ToInt32(dataReader["USER_UID"]);
                        userItem.firstname = Convert.IsDBNull(dataReader["FIRST_NAME"]) ? "" : dataReader["FIRST_NAME"].ToString();
                        userItem.lastname = Convert.IsDBNull(dataReader["LAST_NAME"]) ? "" : dataReader["LAST_NAME"].ToString();
                        userItem.email = Convert.IsDBNull(dataReader["EMAIL"]) ? "" : dataReader["EMAIL"].ToString();
                        userItem.phoneno = Convert.IsDBNull(dataReader["PHONE_NO"]) ? "" : dataReader["PHONE_NO"].ToString();
                        userItem.deptid = Convert.IsDBNull(dataReader["DEPT_ID"]) ? 0 : Convert.ToInt32(dataReader["DEPT_ID"]);

                        userItem.name = userItem.firstname + " " + userItem.lastname;
                        
                        // The photo field is left unset for NULL photos, and the selection handler
                        // then shows the default picture.
                        if(!Convert.IsDBNull(dataReader["PHOTO"]))
                        {
                            userItem.photo = ReadImageField(dataReader, 0);
                        }

                        m_bindReferenceUserList.Add(userItem);

                        if (InitializeID == userItem.index)
                        {
                            Index = count;
                        }

                        count++;
                    }

                    // On a read error the users read so far stay in the list, and the reader is
                    // closed in the catch block so the connection can be used again.
                    dataReader.Close();
                }
                catch (System.Exception ex)
                {
                    System.Console.WriteLine(ex.Message);

                    if ((dataReader != null) && (!dataReader.IsClosed))
                    {
                        dataReader.Close();
                    }
                }
            }

            lstReferenceUser.DisplayMember = "name";
            lstReferenceUser.DataSource = m_bindReferenceUserList;

            // Falls back to the first user when InitializeID matched nothing; with an empty list
            // Index stays -1 and nothing is selected.
            if (Index < 0 && m_bindReferenceUserList.Count > 0)
            {
                Index = 0;
            }

            lstReferenceUser.SelectedIndex = Index;
        }

        /// <summary>
        /// Reads the binary column in 1024-byte chunks into a memory stream. A full chunk means
        /// more data may follow; the first shorter result ends the loop. For 2500 bytes the reads
        /// return 1024, 1024 and 452, so two full buffers and then 452 bytes are written. For
        /// exactly 2048 bytes the third read returns 0 and nothing more is written.
        /// </summary>
        private Image ReadImageField(SqlDataReader reader, int index)
        {
            const int chunkSize = 1024;
            byte[] outByte = new byte[chunkSize];

            long retval;
            long startIndex = 0;
            int bufferIndex = 0;

            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);

            retval = reader.GetBytes(index, startIndex, outByte, bufferIndex, chunkSize);
            while (retval == chunkSize)
            {
                // Writes the whole buffer only in this branch, where the buffer is known to be
                // full.
                bw.Write(outByte);
                bw.Flush();

                startIndex += chunkSize;
                retval = reader.GetBytes(index, startIndex, outByte, bufferIndex, chunkSize);
            }

            bw.Write(outByte, 0, (int)retval);
            bw.Flush();

            Console.WriteLine("Image Size = {0}", startIndex + retval - 1);

            // The stream is rewound because the writes left its position at the end.
            ms.Position = 0;
            Image Img;
            // GDI+ needs the source stream for as long as an image made by FromStream exists, so a
            // Bitmap copy is returned and the stream can be closed below.
            using (Image src = Image.FromStream(ms))
            {
                Img = new Bitmap(src);
            }

            bw.Close();
            ms.Close();

            return Img;
        }

        /// <summary>
        /// Rebuilds the department list from scratch, so it can be called again after a department
        /// is added, renamed or deleted. Unlike ReadDatabase it has no exception handling.
        /// </summary>
        private void ReadDeptDatabase()
        {
            m_bindReferenceDeptList.Clear();

            SqlConnection conn = Connection;

            if (conn != null)
            {
                SqlCommand command = new SqlCommand();
                command.Connection = conn;
                command.CommandText = string.Format("SELECT * from {0}",
                    Constants.strTableReferenceDept);

                SqlDataReader dataReader = command.ExecuteReader();

                while (dataReader.Read())
                {
                    ReferenceDeptListItem deptItem = new ReferenceDeptListItem();

                    deptItem.index = Convert.IsDBNull(dataReader["DEPT_ID"]) ? 0 : Convert.ToInt32(dataReader["DEPT_ID"]);
                    deptItem.deptname = Convert.IsDBNull(dataReader["DEPT_NAME"]) ? "" : dataReader["DEPT_NAME"].ToString();

                    m_bindReferenceDeptList.Add(deptItem);
                }

                dataReader.Close();
            }

            // Rebinding resets the combo box, and setting SelectedIndex to -1 afterwards leaves no
            // department chosen until a user is selected.
            cbDepartment.DisplayMember = "deptname";
            cbDepartment.DataSource = m_bindReferenceDeptList;
            cbDepartment.SelectedIndex = -1;

        }

        /// <summary>
        /// Selects the combo box entry whose DEPT_ID equals id. An id of 0, or one that no longer
        /// exists, clears the selection.
        /// </summary>
        private void SelectDeptItemByID(int id)
        {
            for (int i = 0; i < cbDepartment.Items.Count; ++i)
            {
                if (((ReferenceDeptListItem)cbDepartment.Items[i]).index == id)
                {
                    cbDepartment.SelectedIndex = i;
                    return;
                }

            }

            cbDepartment.SelectedIndex = -1;
        }

        /// <summary>
        /// Read-only mode or an empty user list disables editing here; the selection handler
        /// enables it again once a user is shown, unless UseUserReference is set.
        /// </summary>
        private void ReferenceUserForm_Load(object sender, EventArgs e)
        {
            ReadDatabase();
            
            // User 정보가 없으면 입력칸을 비활성화 시킴.
            // 설정에서의 open은 readonly처리

            if (m_bindReferenceUserList.Count == 0 || UseUserReference)
            {
                txtFirstName.Enabled = false;
                txtLastName.Enabled = false;
                txtEmail.Enabled = false;
                txtPhoneno.Enabled = false;
                cbDepartment.Enabled = false;
                btBrowser.Enabled = false;
            }

            btUpdate.Visible = !UseUserReference;
            btNew.Visible = !UseUserReference;
            btDelete.Visible = !UseUserReference;

            btNewDept.Enabled = !UseUserReference;
            btDeleteDept.Enabled = !UseUserReference;

            // With no departments there is nothing to pick, so the combo box is disabled;
            // btNewDept is disabled too even though it only clears the selection.
            if (m_bindReferenceDeptList.Count == 0 || UseUserReference)
            {
                cbDepartment.Enabled = false;
                btNewDept.Enabled = false;
            }
        }

        /// <summary>
        /// Reached when the binding changes the selection and also when btNew_Click calls it
        /// directly. A null item, as on an empty list, clears and disables every field.
        /// </summary>
        private void lstReferenceUser_SelectedIndexChanged(object sender, EventArgs e)
        {
            System.Console.WriteLine("lstReferenceUser_SelectedIndexChanged {0}", lstReferenceUser.SelectedIndex);

            ReferenceUserListItem item = (ReferenceUserListItem)lstReferenceUser.SelectedItem;

            if (item == null)
            {
                txtFirstName.ResetText();
                txtLastName.ResetText();
                txtEmail.ResetText();
                txtPhoneno.ResetText();
                cbDepartment.SelectedIndex = -1;
                cbDepartment.ResetText();
                txtFirstName.Enabled = false;
                txtLastName.Enabled = false;
                txtEmail.Enabled = false;
                txtPhoneno.Enabled = false;
                cbDepartment.Enabled = false;
                btBrowser.Enabled = false;
                pbPhoto.Image = m_DefaultPhoto;
                return;
            }

            txtFirstName.Text = item.firstname;
            txtLastName.Text = item.lastname;
            txtEmail.Text = item.email;
            txtPhoneno.Text = item.phoneno;
            // The department is matched by id, so a user whose department was deleted shows an
            // empty combo box.
            SelectDeptItemByID(item.deptid);
            
            if (!UseUserReference)
            {
                txtFirstName.Enabled = true;
                txtLastName.Enabled = true;
                txtEmail.Enabled = true;
                txtPhoneno.Enabled = true;
                cbDepartment.Enabled = true;
                btBrowser.Enabled = true;
            }

            if (item.photo == null)
            {
                pbPhoto.Image = m_DefaultPhoto;
            }
            else
            {
                pbPhoto.Image = item.photo;
            }
        }

        /// <summary>
        /// Adds a placeholder item that exists only in the list until Save inserts it, because its
        /// id is not above zero.
        /// </summary>
        private void btNew_Click(object sender, EventArgs e)
        {
            ReferenceUserListItem item = new ReferenceUserListItem();
            item.firstname = "[new user]";
            item.name = item.firstname + " " + item.lastname;

            m_bindReferenceUserList.Add(item);

            lstReferenceUser.SelectedIndex = lstReferenceUser.Items.Count - 1;

            // For the first item in the list the handler is called directly, so the fields get
            // filled and enabled even if setting the index raised no change event.
            if (lstReferenceUser.SelectedIndex == 0)
            {
                lstReferenceUser_SelectedIndexChanged(lstReferenceUser, null);
            }

            txtFirstName.Focus();
        }

        /// <summary>
        /// Deletes the selected user. Items never saved, with an id not above zero, are removed
        /// from the list without asking and without touching the database.
        /// </summary>
        private void btDelete_Click(object sender, EventArgs e)
        {
            ReferenceUserListItem item = (ReferenceUserListItem)lstReferenceUser.SelectedItem;

            if (item == null)
            {
                return;
            }

            if (item.index > 0)
            {
                DialogResult result;
                result = Common.DisplayMessageBox(this, (int)Common.ENUM_MSGBOX.YESNO,
                    string.Format(DALBENOAppString.MsgAskSureWithArgument, DALBENOAppString.MsgDeleteUser.ToLower()), DALBENOAppString.Delete, "");

                // Answering No leaves both the row and the list item as they are.
                if(result != DialogResult.Yes)
                {
                    return;
                }

                SqlCommand command = new SqlCommand();
                command.Connection = Connection;
                command.CommandText = string.Format("Delete from {0} where USER_UID = {1}",
                    Constants.strTableReferenceUser, item.index);
                
                try
                {
                    command.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    System.Console.WriteLine(ex.Message);
                    Common.DisplayMessageBox(this, Common.dalbenoMessageBoxType.Error,
                    string.Format(DALBENOAppString.MsgErrorHappenWithArgument, DALBENOAppString.MsgUpdatingData.ToLower()), DALBENOAppString.Error, ex.Message);

                    // On a database error the item stays in the list, so list and table stay in
                    // step.
                    return;
                }
            }

            m_bindReferenceUserList.Remove(item);

            // After removal the last entry is selected, not the neighbour of the deleted one.
            if (lstReferenceUser.Items.Count > 0)
            {
                lstReferenceUser.SelectedIndex = lstReferenceUser.Items.Count - 1;
            }
            else
            {
                lstReferenceUser.SelectedIndex = -1;
            }

            m_bChangeFlag = true;
        }

        /// <summary>
        /// Copies the edit controls into the selected item and writes it to the database: an update
        /// for ids above zero, otherwise an insert that reads back the new identity.
        /// </summary>
        private void btUpdate_Click(object sender, EventArgs e)
        {
            if (lstReferenceUser.SelectedIndex < 0)
            {
                return;
            }

            // The names are written into the item before any database step succeeds, so if the
            // save fails below the list item already holds the edited names.
            ReferenceUserListItem item = m_bindReferenceUserList.ElementAt(lstReferenceUser.SelectedIndex);

            item.firstname = txtFirstName.Text;
            item.lastname = txtLastName.Text;
            item.name = item.firstname + " " + item.lastname;

            int index;

            // The id comes from the selected entry; typed text with no selection starts at 0.
            if (cbDepartment.SelectedIndex < 0)
            {
                index = 0;
            }
            else
            {
                ReferenceDeptListItem deptitem = m_bindReferenceDeptList.ElementAt(cbDepartment.SelectedIndex);
                index = deptitem.index;
            }

            // UpdateDepartmentDatabase resolves the text: an existing name returns that
            // department's id, a new name with an id above zero renames that department, and a new
            // name with id 0 inserts a department. For example, id 3 with text "Sales" returns
            // Sales's own id if that name exists, otherwise it renames department 3 to "Sales". Id
            // 0 with empty text skips this and saves the user without a department.
            if (index > 0 || cbDepartment.Text.Length > 0)
            {
                index = UpdateDepartmentDatabase(index, cbDepartment.Text);
            }

            // -1 means the department step failed and already showed an error, so the user is not
            // written.
            if (index < 0)
            {
                return;
            }

            // Reloading rebuilds the combo box, which clears its selection, so the department is
            // selected again by id.
            ReadDeptDatabase();

            SelectDeptItemByID(index);
            item.deptid = index;
            item.email = txtEmail.Text;
            item.phoneno = txtPhoneno.Text;
            item.photo = pbPhoto.Image;
            // A separate Bitmap copy of the shown picture is what gets converted to bytes for the
            // PHOTO parameter.
            Image img = new Bitmap(pbPhoto.Image);

            // Keeps the current id, which a successful insert replaces with the generated one.
            int UserIndex = item.index;

            try
            {
                SqlCommand command = new SqlCommand();
                command.Connection = Connection;

                if (item.index > 0)
                {
                    // Values typed by the user go in as parameters; only the integer id is put
                    // into the SQL text.
                    command.CommandText = string.Format("Update {0} Set FIRST_NAME = @firstname, LAST_NAME = @lastname, DEPT_ID = @deptid, EMAIL = @email, PHONE_NO = @phoneno, PHOTO = @photo where USER_UID = {1}",
                        Constants.strTableReferenceUser, item.index);

                    command.Parameters.AddWithValue("@firstname", item.firstname);
                    command.Parameters.AddWithValue("@lastname", item.lastname);
                    command.Parameters.AddWithValue("@deptid", item.deptid);
                    command.Parameters.AddWithValue("@email", item.email);
                    command.Parameters.AddWithValue("@phoneno", item.phoneno);
                    command.Parameters.AddWithValue("@photo", ImageHandler.ImageToByteArray(img));
                    
                    command.ExecuteNonQuery();
                }
                else
                {
                    // The second statement returns the identity value generated by the insert,
                    // read below as the new USER_UID.
                    command.CommandText = string.Format("Insert Into {0} (FIRST_NAME, LAST_NAME, DEPT_ID, EMAIL, PHONE_NO, PHOTO) values ( @firstname, @lastname, @deptid, @email, @phoneno, @photo);SELECT @@IDENTITY as newindex",
                        Constants.strTableReferenceUser);

                    command.Parameters.AddWithValue("@firstname", item.firstname);
                    command.Parameters.AddWithValue("@lastname", item.lastname);
                    command.Parameters.AddWithValue("@deptid", item.deptid);
                    command.Parameters.AddWithValue("@email", item.email);
                    command.Parameters.AddWithValue("@phoneno", item.phoneno);
                    command.Parameters.AddWithValue("@photo", ImageHandler.ImageToByteArray(img));

                    SqlDataReader dataReader = command.ExecuteReader();

                    while (dataReader.Read())
                    {
                        UserIndex = Convert.ToInt32(dataReader[0]);
                        break;
                    }

                    dataReader.Close();
                }
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
                Common.DisplayMessageBox(this, Common.dalbenoMessageBoxType.Error,
                    string.Format(DALBENOAppString.MsgErrorHappenWithArgument, DALBENOAppString.MsgUpdatingData.ToLower()), DALBENOAppString.Error, ex.Message);

                return;
            }

            // From here on the item has a positive id, so a later Save updates instead of
            // inserting again, and Delete removes it from the table.
            item.index = UserIndex;

            // Tells the bound list box that the item changed, so the displayed name is updated.
            m_bindReferenceUserList.ResetItem(lstReferenceUser.SelectedIndex);

            Common.DisplayMessageBox(this, Common.dalbenoMessageBoxType.Information, DALBENOAppString.MsgUpdateSuccess, DALBENOAppString.Information, "");
            m_bChangeFlag = true;
        }

        /// <summary>
        /// Returns the department id to store with the user, or -1 after a database error. A name
        /// that already exists in the loaded list returns that id and writes nothing, so two
        /// departments with the same name are not created here.
        /// </summary>
        private int UpdateDepartmentDatabase(int deptid, string deptname)
        {
            for(int i = 0; i< m_bindReferenceDeptList.Count; ++i)
            {
                if(m_bindReferenceDeptList[i].deptname == deptname)
                {
                    return m_bindReferenceDeptList[i].index;
                }
            }

            int newid = deptid;

            try
            {
                SqlCommand command = new SqlCommand();
                command.Connection = Connection;

                // A positive id renames that existing row, which changes the name for every user
                // pointing to that department.
                if(newid > 0)
                {
                    command.CommandText = string.Format("Update {0} Set DEPT_NAME = @deptname where DEPT_ID = {1}",
                        Constants.strTableReferenceDept, deptid);
                    command.Parameters.AddWithValue("@deptname", deptname);

                    command.ExecuteNonQuery();
                }
                else
                {
                    command.CommandText = string.Format("Insert Into {0} (DEPT_NAME) values (@deptname);SELECT @@IDENTITY as newindex",
                        Constants.strTableReferenceDept);
                    command.Parameters.AddWithValue("@deptname", deptname);

                    // The inserted department's id is read from the SELECT @@IDENTITY result; if
                    // no row comes back, newid stays at the id passed in.
                    SqlDataReader dataReader = command.ExecuteReader();

                    while (dataReader.Read())
                    {
                        newid = Convert.ToInt32(dataReader[0]);
                        break;
                    }

                    dataReader.Close();
                }
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
                Common.DisplayMessageBox(this, Common.dalbenoMessageBoxType.Error,
                    string.Format(DALBENOAppString.MsgErrorHappenWithArgument, DALBENOAppString.MsgUpdatingData.ToLower()), DALBENOAppString.Error, ex.Message);
                return -1;
            }

            return newid;
        }

        /// <summary>
        /// Returns true only when the delete ran without an exception; errors are shown to the user
        /// and then reported as false.
        /// </summary>
        private bool DeleteDepartmentDatabase(int deptid)
        {
            try
            {
                SqlCommand command = new SqlCommand();
                command.Connection = Connection;
                command.CommandText = string.Format("Delete {0} where DEPT_ID = {1}",
                    Constants.strTableReferenceDept, deptid);
                
                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
                Common.DisplayMessageBox(this, Common.dalbenoMessageBoxType.Error,
                    string.Format(DALBENOAppString.MsgErrorHappenWithArgument, DALBENOAppString.MsgUpdatingData.ToLower()), DALBENOAppString.Error, ex.Message);

                return false;
            }

            return true;
        }

        /// <summary>
        /// The chosen file is resized and shown, and it is stored only when Save is pressed.
        /// </summary>
        private void btBrowser_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog fileDialog = new OpenFileDialog())
            {
                fileDialog.InitialDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
                fileDialog.Filter = "JPEG (*.jpg)|*.jpg|PNG (*.png)|*.png";
                fileDialog.FilterIndex = 1;
                fileDialog.RestoreDirectory = true;
                fileDialog.DereferenceLinks = false;

                if (fileDialog.ShowDialog() != DialogResult.OK)  // User pressed cancel or closed.
                {
                    return;
                }
                else
                {
                    // ImageHandler.ResizeImage receives Constants.nPhotoWidth as both the width
                    // and the height.
                    pbPhoto.Image = ImageHandler.ResizeImage(Image.FromFile(fileDialog.FileName), Constants.nPhotoWidth, Constants.nPhotoWidth, 50);
                }
            }
        }

        /// <summary>
        /// Clearing the selection makes the next Save treat the typed department name as a new
        /// department, since UpdateDepartmentDatabase inserts when the id is 0 and the name is not
        /// yet in the list.
        /// </summary>
        private void btNewDept_Click(object sender, EventArgs e)
        {
            cbDepartment.SelectedIndex = -1;
        }

        /// <summary>
        /// With no selection only the typed text is cleared. Otherwise the selected department is
        /// deleted and the list reloaded, which leaves the combo box with nothing selected.
        /// </summary>
        private void btDeleteDept_Click(object sender, EventArgs e)
        {
            if (cbDepartment.SelectedIndex < 0)
            {
                cbDepartment.ResetText();
                return;
            }

            ReferenceDeptListItem deptitem = (ReferenceDeptListItem)cbDepartment.SelectedItem;

            if (DeleteDepartmentDatabase(deptitem.index))
            {
                ReadDeptDatabase();
            }
        }
    }
}
