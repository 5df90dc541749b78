using System;
using System.Windows.Forms;

namespace lorreBex
{
    /// <summary>
    /// Imports a folder of this computer, with its subfolders and files, under a secure-disk folder
    /// (TB_DIRECTORY index and level): the user picks it, lorreBexFolderAddWorker does the work.
    /// </summary>
    public class lorreBexFolderInputForm : Form
    {
        public lorreBexFolderInputForm(int _DI_IDX, int _DI_LEVEL)
        {
            Text = "폴더 추가";
            Shown += (s, e) =>
            {
                using (FolderBrowserDialog dialog = new FolderBrowserDialog())
                {
                    dialog.Description = "보안디스크에 추가할 폴더 선택";
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        try
                        {
                            Program.g_lorreBexFolderAddworker.folderInput(dialog.SelectedPath, _DI_IDX);
                        }
                        catch (Exception ex)
                        {
                            Program.g_lorreBexLogger.WriteLine("[lorreBexFolderInputForm] 폴더 추가 실패 : " + ex.Message);
                            Program.g_loadingStartCheck = false;
                        }
                    }
                    else
                    {
                        Program.g_loadingStartCheck = false;
                    }
                }
                Close();
            };
            ShowInTaskbar = false;
            Opacity = 0;
        }
    }
}
