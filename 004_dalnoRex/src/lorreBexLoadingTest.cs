using System.Windows.Forms;

namespace dalnoRex
{
    /// <summary>
    /// Loading window Program keeps a slot for (g_lorreBexLoadingTest, g_loadingTestCheck);
    /// nothing in dalnoRex opens it.
    /// </summary>
    public class lorreBexLoadingTest : Form
    {
    }
}
