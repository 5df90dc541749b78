using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using lorreBex.dataStruct;
using lorreBex.tool;

namespace lorreBex
{
    /// <summary>
    /// Sends secure-disk files to contacts: the user ticks files and recipients, and one fileUpload
    /// request per recipient goes to the login server (asyncSendClient); its grant starts the upload
    /// task (5250 "add task", quadaLio, evleLor). Given a recipient and files (the CD editions'
    /// automatic transfer), the files are sent at once as direct uploads.
    /// </summary>
    public class lorrebexFileUploadForm : Form
    {
        private CheckedListBox clb_files;
        private CheckedListBox clb_contacts;
        private List<directorynodeObject> m_files = new List<directorynodeObject>();
        private List<tbSqlStruct> m_contacts = new List<tbSqlStruct>();

        public lorrebexFileUploadForm()
        {
            m_files = new directorynodeObjTool().GetDirectoryNodeObjCollection(directoryNodeViewType.FileAndFolder)
                .Where(x => !x.IS_DIRECTORY && x.NODE_DI_SUPER_IDX != 3 && !string.IsNullOrEmpty(x.NODE_FI_FILENAMECODE)).ToList();
            m_contacts = new sqlTool().sendQuery(new tbSqlStruct { queryType = "selectTB_CONTACTUSER" }).Where(x => x.CU_IDX > 0).ToList();

            Label lb_files = new Label { Text = "보낼 파일", Location = new Point(12, 10), Size = new Size(260, 20) };
            clb_files = new CheckedListBox { Location = new Point(12, 32), Size = new Size(260, 220), CheckOnClick = true };
            foreach (directorynodeObject file in m_files)
            {
                clb_files.Items.Add(file.NODE_NAME_VIEW);
            }
            Label lb_contacts = new Label { Text = "받는 사람", Location = new Point(284, 10), Size = new Size(260, 20) };
            clb_contacts = new CheckedListBox { Location = new Point(284, 32), Size = new Size(260, 220), CheckOnClick = true };
            foreach (tbSqlStruct contact in m_contacts)
            {
                clb_contacts.Items.Add(contact.CU_NAME + " (" + contact.CU_MAIL + ")");
            }
            Button btn_send = new Button { Text = "전송", Location = new Point(358, 262), Size = new Size(90, 28) };
            Button btn_cancel = new Button { Text = "취소", Location = new Point(454, 262), Size = new Size(90, 28), DialogResult = DialogResult.Cancel };
            btn_send.Click += btn_send_Click;
            Controls.AddRange(new Control[] { lb_files, clb_files, lb_contacts, clb_contacts, btn_send, btn_cancel });
            CancelButton = btn_cancel;
            ClientSize = new Size(556, 302);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Text = "파일 전송";
        }

        public lorrebexFileUploadForm(string _recvUser, List<directorynodeObject> _files)
        {
            List<lrUploadTransData> requestDataList = uploadList(_files.Where(x => !x.IS_DIRECTORY), new[] { _recvUser });
            if (requestDataList.Count > 0)
            {
                Program.g_asyncSendClient.Send(loServSignal.fileUploadDirect, requestDataList);
            }
        }

        private void btn_send_Click(object sender, EventArgs e)
        {
            List<directorynodeObject> files = clb_files.CheckedIndices.Cast<int>().Select(i => m_files[i]).ToList();
            List<string> recipients = clb_contacts.CheckedIndices.Cast<int>().Select(i => m_contacts[i].CU_MAIL).ToList();
            if (files.Count == 0 || recipients.Count == 0)
            {
                MessageBox.Show("보낼 파일과 받는 사람을 선택하세요.", "링크라이");
                return;
            }
            foreach (directorynodeObject file in files)
            {
                new nodeObjTool().crTraceUpdateProc(Program.g_appPropertyData, file.NODE_FI_FILENAMECODE);
            }
            Program.g_asyncSendClient.Send(loServSignal.fileUpload, uploadList(files, recipients));
            MessageBox.Show("파일 전송을 요청했습니다.", "링크라이");
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// One request per file and recipient.
        /// </summary>
        public static List<lrUploadTransData> uploadList(IEnumerable<directorynodeObject> _files, IEnumerable<string> _recipients)
        {
            List<lrUploadTransData> requestDataList = new List<lrUploadTransData>();
            foreach (string recipient in _recipients)
            {
                foreach (directorynodeObject file in _files)
                {
                    requestDataList.Add(new lrUploadTransData
                    {
                        recvUserName = recipient,
                        fileNameCode = file.NODE_FI_FILENAMECODE,
                        fileName = file.NODE_NAME,
                        AgentsendVersion = Program.g_agentVersion
                    });
                }
            }
            return requestDataList;
        }
    }
}
