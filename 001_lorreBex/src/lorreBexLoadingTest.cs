using System.Windows.Forms;

namespace lorreBex
{
    /// <summary>
    /// The loading window Program keeps a slot for (g_lorreBexLoadingTest, g_loadingTestCheck);
    /// nothing in the agent opens it.
    /// </summary>
    public class lorreBexLoadingTest : Form
    {
    }
}
