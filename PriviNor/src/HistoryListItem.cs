/*
 * Holds one saved history entry (id, login name, save time, memo) and formats it as a single line
 * of text.
 */
namespace PriviNor
{
    using System.Resources;
    using System.Windows.Forms;
    using DorreBex;
    using DorreBex.Data;
    using DorreBex.Resources;
    using TelveTia;
    using ZalvaTor;

    class HistoryListItem
    {
        public int id = 0;
        public string loginname = "";
        public string savetime = "";
        public string memo = "";

        public HistoryListItem(int id, string loginname, string savetime, string memo)
        {
            this.id = id;
            this.loginname = loginname;
            this.savetime = savetime;
            this.memo = memo;
        }

        public override string ToString()
        {
            // For example, loginname "op", savetime "10:00" and memo "checked" give "op[10:00] :
            // checked".
            return string.Format("{0}[{1}] : {2}", this.loginname,this.savetime, this.memo);
        }

    }
}
