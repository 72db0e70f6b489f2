using System;
using System.Windows.Forms;
using System.Drawing;

namespace TelveTia
{
    public class Common
    {
        // Kind names callers pass to DisplayMessageBox: 0 error, 1 warning, 2 information, 3 yes/no.
        public enum ENUM_MSGBOX
        {
            ERROR = 0,
            WARNING = 1,
            YESNO = 3
        }

        public enum ENUM_DISPLAYTYPE
        {
            WARN = 1
        }

        public enum BUTTON_TYPE
        {
            OK_ONLY = 0,
            YES_NO = 3
        }

        public static class dalbenoMessageBoxType
        {
            public const int Error = 0;
            public const int Information = 2;
        }

        /// <summary>
        /// Returns null for a null list or an unknown key. ImageList key lookup ignores case.
        /// </summary>
        public static Image GetImageByKey(ImageList listImage, string key)
        {
            if (listImage == null)
            {
                return null;
            }
            int index = listImage.Images.IndexOfKey(key);
            if (index >= 0)
                return listImage.Images[index];
            return null;
        }

        /// <summary>
        /// enumType 0 is an error, 1 a warning, 2 information and 3 a Yes/No question. Any other
        /// value returns Cancel without showing anything.
        /// </summary>
        public static DialogResult DisplayMessageBox(IWin32Window owner, int enumType, string strMessage, string strTitle = "", string strAdditional = "")
        {
            DialogResult result = DialogResult.Cancel;
            string strText = "";
            //消息框上按钮组合显示选项
            MessageBoxButtons btn = MessageBoxButtons.OK;   //default value
            //消息框上显示的图标
            MessageBoxIcon icon = MessageBoxIcon.None;
            strText = strTitle;
            string strInfo = strMessage;
            // The extra text goes on its own line: "Save failed" and "Disk full" become "Save
            // failed\nDisk full".
            if (strAdditional.Length > 0)
            {
                strInfo = String.Format("{0}\n{1}", strMessage, strAdditional);
            }
            switch (enumType)
            {
                //=========================MessageType of Error===================================
                case (int)ENUM_MESSAGEBOXTYPE.ERROR:
                    btn = MessageBoxButtons.OK; //The message box displays an OK button
                    icon = MessageBoxIcon.Hand;     //The message box contains a symbol consisting of a white X in a circle with a red background
                    break;
                //=========================MessageType of Warning=================================
                case (int)ENUM_MESSAGEBOXTYPE.WARNING:
                    btn = MessageBoxButtons.OK; //The message box displays an OK button
                    icon = MessageBoxIcon.Exclamation;  //The message box contains a symbol consisting of white exclamation point in a triangle with a yellow background
                    break;
                //=========================MessageType of Information=================================
                case (int)ENUM_MESSAGEBOXTYPE.INFO:
                    btn = MessageBoxButtons.OK;     //The message box displays an OK button
                    icon = MessageBoxIcon.Asterisk;  //The message box contains a symbol consisting of a lowercase letter i in a circle
                    break;
                //=========================MessageType of "Yes, No"=================================
                case (int)ENUM_MESSAGEBOXTYPE.QUESTION:
                    btn = MessageBoxButtons.YesNo;  //The message box displays Yes and No buttons
                    icon = MessageBoxIcon.Question;     //The message box contains a symbol consisting of a question mark in a circle
                    break;
                default:
                    return result;
            }

            Form f = owner as Form;
            // An owner that is not a Form, including null, is dropped, and the box is shown
            // without an owner.
            if (f == null)
            {
                result = System.Windows.Forms.MessageBox.Show(null, strInfo, strText, btn, icon);
            }
            else
            {
                if (f.InvokeRequired == true)
                {
                    // Invoke blocks until the box closes, so result is set before it is returned.
                    f.Invoke(new Action(() =>
                    {
                        result = System.Windows.Forms.MessageBox.Show(owner, strInfo, strText, btn, icon);
                    }));
                }
                else
                {
                    result = System.Windows.Forms.MessageBox.Show(owner, strInfo, strText, btn, icon);
                }
            }
            return result;
        }
    }
}
