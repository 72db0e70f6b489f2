/*
 * Helpers that create SQL Server schema objects without failing on ones that already exist.
 * CreateTable asks CheckExist whether an object of the given kind exists in the dbo schema, drops
 * it if asked to, using a caller script or a generated DROP statement, and then runs the create
 * script. Both take an open connection and an optional transaction, and each command they build
 * joins that transaction when one is given. Results come back as a boolean plus an error message,
 * and exceptions thrown while executing commands are caught and written to the console instead of
 * being rethrown.
 */
using System;
using System.Data.SqlClient;

namespace DorreBex
{
    public class UtilsDatabase
    {
        /// <summary>
        /// Get object name by string
        /// </summary>
        /// <param name="objecttype"></param>
        /// <returns></returns>
        public static string GetObjectName(ENUM_OBJECTTYPE objecttype)
        {
            // ETC, NONE and any other value return an empty string.
            switch (objecttype)
            {
                case ENUM_OBJECTTYPE.DATABASE:
                    return "DATABASE";
                case ENUM_OBJECTTYPE.TABLE:
                    return "TABLE";
                case ENUM_OBJECTTYPE.VIEW:
                    return "VIEW";
                case ENUM_OBJECTTYPE.PROCEDURE:
                    return "PROCEDURE";
            }
            return "";
        }
        /// <summary>
        /// Create database table
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="transaction"></param>
        /// <param name="objectname">Table name</param>
        /// <param name="objecttyp">object type</param>
        /// <param name="createscript">create script</param>
        /// <param name="dropfirst">true : before create table, existing table will be dropped</param>
        /// <param name="dropscript">Custom drop script</param>
        /// <param name="errormessage">error message, if exist</param>
        /// <returns></returns>
        public static bool CreateTable(SqlConnection conn, SqlTransaction transaction, string objectname, ENUM_OBJECTTYPE objecttyp, string createscript, bool dropfirst, string dropscript, out string errormessage)
        {
            errormessage = "";
            // Command 생성
            SqlCommand command = new SqlCommand();
            command.Connection = conn;
            // A command on a connection with an open local transaction has to be enlisted in that
            // transaction, so it is attached whenever one is passed.
            if (transaction != null)
            {
                command.Transaction = transaction;
            }

            bool bexist = false;

            // 객체가 있는지 확인
            bexist = CheckExist(conn, transaction, objectname, objecttyp, out errormessage);
            // Any message from the existence check, including the does-not-exist text, is cleared
            // here; only its boolean is used.
            errormessage = "";

            if (bexist && dropfirst)                 // 객체가 존재하고, 삭제 후 추가하려 하면
            {
                if (dropscript.Length > 0)      // 드롭 스크립트가 있을 경우 드롭 스크립트를 실행함
                {
                    command.CommandText = dropscript;
                }
                else                            // 드롭 스크립트 사용하지 않으면 type 별로 직접 지우기.
                {
                    // Without a custom script the name is bracket-quoted with any ] doubled, e.g.
                    // a]b gives Drop TABLE [a]]b].
                    command.CommandText = String.Format("Drop {0} [{1}]", GetObjectName(objecttyp), (objectname ?? "").Replace("]", "]]"));
                }
                // 드롭 쿼리 실행
                try
                {
                    command.ExecuteNonQuery();
                    // Only a successful drop clears bexist, so a failed drop skips the create and,
                    // since dropfirst is set, the method returns false with the drop error.
                    bexist = false;
                }
                catch (SqlException e1)
                {
                    System.Console.WriteLine(e1.Message);
                    errormessage = String.Format("{0} (code={1})", e1.Message, e1.Number.ToString());
                }
                catch (Exception e2)
                {
                    System.Console.WriteLine(e2.Message);
                    errormessage = e2.Message;
                }
            }

            // create 쿼리 실행
            if (!bexist)
            {
                // An empty create script is reported as an error even after a successful drop.
                if (createscript.Length == 0)
                {
                    errormessage = "There is no script data exist.";
                    return false;
                }

                try
                {
                    command.CommandText = createscript;
                    command.ExecuteNonQuery();

                    return true;
                }
                catch (SqlException e1)
                {
                    // 2714 exists
                    if (e1.Number == 2714)  // Object was already exist.
                    {
                        // SQL Server error 2714 means an object with that name already exists; it
                        // is treated as success.
                        errormessage = "Skip existing object";
                        return true;
                    }

                    System.Console.WriteLine(e1.Message);
                    errormessage = String.Format("{0} (code={1})", e1.Message, e1.Number.ToString());
                    return false;
                }
                catch (Exception e2)
                {
                    System.Console.WriteLine(e2.Message);
                    errormessage = e2.Message;
                    return false;
                }
            }
            else
            {
                // Reached only when the object exists and was not dropped; with dropfirst set, the
                // drop failed.
                if (dropfirst)
                {
                    return false;
                }
                // An existing object is left in place and reported as success.
                errormessage = "Skip existing object";
                return true;
            }
        }

        /// <summary>
        /// Exist check
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="transaction"></param>
        /// <param name="objectname"></param>
        /// <param name="objecttype"></param>
        /// <param name="errormessage"></param>
        /// <returns></returns>
        public static bool CheckExist(SqlConnection conn, SqlTransaction transaction, string objectname, ENUM_OBJECTTYPE objecttype, out string errormessage)
        {
            errormessage = "";

            SqlCommand command = new SqlCommand();
            command.Connection = conn;
            if (transaction != null)
            {
                command.Transaction = transaction;
            }
            // The name is sent as a parameter and QUOTENAME brackets it, so OBJECT_ID looks up
            // dbo.[name]; a null name is sent as empty text.
            command.Parameters.AddWithValue("@objectname", (object)objectname ?? "");
            int count = 0;

            // Type codes U, V and P select user tables, views and stored procedures; DATABASE, ETC
            // and NONE set no query text, so ExecuteScalar throws and the method returns false.
            if (objecttype == ENUM_OBJECTTYPE.TABLE)
            {
                command.CommandText = "SELECT count(*) FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].' + QUOTENAME(@objectname)) AND type in (N'U')";
            }
            else if (objecttype == ENUM_OBJECTTYPE.VIEW)
            {
                command.CommandText = "SELECT count(*) FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].' + QUOTENAME(@objectname)) AND type in (N'V')";
            }
            else if (objecttype == ENUM_OBJECTTYPE.PROCEDURE)
            {
                command.CommandText = "SELECT count(*) FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].' + QUOTENAME(@objectname)) AND type in (N'P')";
            }

            try
            {
                // count(*) always yields one integer row, so the cast holds whenever the query
                // runs.
                count = (Int32)command.ExecuteScalar();
                if (count > 0)
                {
                    return true;
                }
            }
            catch (SqlException e1)
            {
                System.Console.WriteLine(e1.Message);
                errormessage = String.Format("{0} (code={1})", e1.Message, e1.Number.ToString());

                // SQL errors return false at once, with the SQL message and error number.
                return false;
            }
            catch (Exception e2)
            {
                System.Console.WriteLine(e2.Message);
                errormessage = e2.Message;
            }
            // A non-SQL failure also leaves count at 0, so its message is replaced by the
            // does-not-exist text.
            if (count == 0)
            {
                errormessage = String.Format("{0} does not exist.", objectname);
            }
            return false;
        }
        
        // database object types
        public enum ENUM_OBJECTTYPE : int
        {
            /// <summary>
            /// Values count up from 0 in declaration order: TABLE 1, VIEW 2, PROCEDURE 3, ETC 4,
            /// NONE 5. GetObjectName names the first four, and CheckExist queries only TABLE, VIEW
            /// and PROCEDURE.
            /// </summary>
            DATABASE = 0,
            TABLE,
            VIEW,
            PROCEDURE,
            ETC,
            NONE
        }
    }
}
