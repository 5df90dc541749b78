using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using dalnoRex.tool;

namespace dalnoRex
{
    /// <summary>
    /// Password window of the secure-file shortcut. The file named by Program's arguments is run
    /// through the support server only after the user's password hash is confirmed there.
    /// </summary>
    public partial class dalnoRexForm : Form
    {
        private static string[] imageViewerExt = { ".jpg", ".jpeg", ".png", ".bmp" };

        private CryptionTool m_cryptionTool = new CryptionTool();

        public dalnoRexForm()
        {
            InitializeComponent();

            label_fileName.Text = Program.g_fileName;
        }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            if (FileRunProc(textBox_password.Text))
            {
                this.Close();
                return;
            }

            label_message.Text = "비밀번호가 일치하지 않습니다.";
            textBox_password.Text = string.Empty;
            textBox_password.Focus();
        }

        /// <summary>
        /// Compares the password hash with the support server first; only the reply "OK" lets
        /// the file run. The run goes by file type (image viewer, pdf viewer, own program).
        /// Returns false when the password is refused.
        /// </summary>
        public bool FileRunProc(string _password)
        {
            string result = Program.g_quadaLioControllTool.userPWHashComparison(m_cryptionTool.getSHA256OfByte(_password));
            Program.g_lorreBexLogger.WriteLine("[dalnoRexForm] 비밀번호 대조 결과 : " + result);

            if (!result.Equals("OK"))
            {
                return false;
            }

            string sendData = string.Empty;
            string executable = Path.GetExtension(Program.g_fileName);

            if (imageViewerExt.Count(x => x.Equals(executable, StringComparison.CurrentCultureIgnoreCase)) > 0)
            {
                Program.g_quadaLioControllTool.runImgFileFromFI_IDX(Program.g_FI_IDX, out sendData);
            }
            else if (executable == ".pdf")
            {
                Program.g_quadaLioControllTool.runPdfFileFromFI_IDX(Program.g_FI_IDX, out sendData);
            }
            else
            {
                Program.g_quadaLioControllTool.runFileFromFI_IDX(Program.g_FI_IDX, out sendData);
            }

            // The support server writes the run ("u01") into the file's block history itself and
            // answers with that entry, as lorreBex's own file run relies on.
            Program.g_lorreBexLogger.WriteLine("[dalnoRexForm] 파일 실행 : " + sendData);

            return true;
        }
    }
}
