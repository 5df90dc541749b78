using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using lorreBex.dataStruct;

namespace lorreBex.action
{
    /// <summary>
    /// Imports files into a secure-disk folder (TB_DIRECTORY index). The work is done when the form
    /// is created, as its callers expect: with only a folder index the user picks the files; given
    /// paths are imported as they are (a folder through the folder worker). The import itself is
    /// lorreBexFileInput's (header, block history, DB row, ledger upload through 5117).
    /// </summary>
    public class lorrebexFileInputForm : Form
    {
        public lorrebexFileInputForm(int m_DI_IDX)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Multiselect = true;
                dialog.Title = "보안디스크에 추가할 파일 선택";
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    Program.g_loadingStartCheck = false;
                    return;
                }
                inputPaths(new List<string>(dialog.FileNames), m_DI_IDX);
            }
        }

        public lorrebexFileInputForm(List<string> m_paths, int m_DI_IDX)
        {
            inputPaths(m_paths, m_DI_IDX);
        }

        public lorrebexFileInputForm(string m_path, int m_DI_IDX)
        {
            inputPaths(new List<string> { m_path }, m_DI_IDX);
        }

        /// <summary>
        /// Sends only the file's information (no upload): the file stays where it is.
        /// </summary>
        public lorrebexFileInputForm(string m_path, int m_DI_IDX, bool m_infoOnly)
        {
            if (!m_infoOnly)
            {
                inputPaths(new List<string> { m_path }, m_DI_IDX);
                return;
            }
            if (File.Exists(m_path))
            {
                Program.g_asyncSendClient.Send(loServSignal.fileInputInfo, new FileInfo(m_path));
            }
        }

        private void inputPaths(List<string> m_paths, int m_DI_IDX)
        {
            foreach (string m_path in m_paths)
            {
                try
                {
                    if (Directory.Exists(m_path))
                    {
                        Program.g_lorreBexFolderAddworker.folderInput(m_path, m_DI_IDX);
                    }
                    else if (File.Exists(m_path))
                    {
                        Program.g_lorreBexFileInput.fileInput(new FileInfo(m_path), m_DI_IDX);
                    }
                }
                catch (Exception ex)
                {
                    Program.g_lorreBexLogger.WriteLine("[lorrebexFileInputForm] 파일 추가 실패 : " + m_path + " " + ex.Message);
                }
            }
            Program.g_loadingStartCheck = false;
        }
    }
}
