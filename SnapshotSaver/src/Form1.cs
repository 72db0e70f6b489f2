/*
 * Declares an empty form whose constructor only builds designer components.
 */
using System.Windows.Forms;

namespace SnapshotSaver
{
    public partial class Form1 : Form
    {
        public Form1()
        {
            InitializeComponent();
        }
    }
}
