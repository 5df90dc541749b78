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
    /// Recalls a file the user sent from the recipients the user ticks: one fileRecallUpload request
    /// per recipient (asyncSendClient), which the server relays to that recipient's agent.
    /// </summary>
    public class lorreBexFileReturnForm : Form
    {
        protected readonly string m_fileNameCode;
        protected readonly string m_fileName;
        protected CheckedListBox clb_recipients;

        public lorreBexFileReturnForm(string _fileNameCode, string _fileName)
        {
            m_fileNameCode = _fileNameCode;
            m_fileName = _fileName;
            buildDialog("배포 파일 회수", "회수할 수신자를 선택하세요 : " + _fileName, "회수");
        }

        protected void buildDialog(string _title, string _info, string _action)
        {
            Label lb_info = new Label { Text = _info, Location = new Point(12, 10), Size = new Size(330, 20) };
            clb_recipients = new CheckedListBox { Location = new Point(12, 35), Size = new Size(330, 150), CheckOnClick = true };
            foreach (string recipient in recipientsOf(m_fileNameCode))
            {
                clb_recipients.Items.Add(recipient, true);
            }
            Button btn_ok = new Button { Text = _action, Location = new Point(156, 195), Size = new Size(90, 28) };
            Button btn_cancel = new Button { Text = "취소", Location = new Point(252, 195), Size = new Size(90, 28), DialogResult = DialogResult.Cancel };
            btn_ok.Click += (s, e) =>
            {
                List<string> selected = clb_recipients.CheckedItems.Cast<string>().ToList();
                if (selected.Count == 0)
                {
                    MessageBox.Show("선택한 수신자가 없습니다.", "링크라이");
                    return;
                }
                run(selected);
                DialogResult = DialogResult.OK;
                Close();
            };
            Controls.AddRange(new Control[] { lb_info, clb_recipients, btn_ok, btn_cancel });
            CancelButton = btn_cancel;
            ClientSize = new Size(354, 235);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Text = _title;
        }

        protected virtual void run(List<string> _recipients)
        {
            recall(m_fileNameCode, m_fileName, _recipients);
        }

        /// <summary>
        /// The contacts (ID) the file with this code was sent to, from the sent-files lists.
        /// </summary>
        public static List<string> recipientsOf(string _fileNameCode)
        {
            List<string> recipients = new List<string>();
            sendReceiveNodeObjTool tool = new sendReceiveNodeObjTool();
            foreach (sendReceiveFileNodeObject user in tool.GetSendReceiveNodeObjCollection(sendReceiveNodeViewType.sendFileUser, 0))
            {
                if (recipients.Contains(user.NODE_FS_CU_USERNAME))
                {
                    continue;
                }
                if (tool.GetSendReceiveNodeObjCollection(sendReceiveNodeViewType.sendFile, user.NODE_FS_CU_IDX).Any(x => x.NODE_FI_FILENAMECODE == _fileNameCode))
                {
                    recipients.Add(user.NODE_FS_CU_USERNAME);
                }
            }
            return recipients;
        }

        public static void recall(string _fileNameCode, string _fileName, List<string> _recipients)
        {
            foreach (string recipient in _recipients)
            {
                List<lrUploadTransData> requestDataList = new List<lrUploadTransData>();
                requestDataList.Add(new lrUploadTransData { recvUserName = recipient, fileNameCode = _fileNameCode, fileName = _fileName });
                Program.g_asyncSendClient.Send(loServSignal.fileRecallUpload, requestDataList);
                Program.g_lorreBexLogger.WriteLine("[회수] " + _fileName + " → " + recipient);
            }
        }

        /// <summary>
        /// Deletes the recipient's copy: a "u11" (delete) record in the file's block history from
        /// the holder to the recipient, uploaded with the ledger, and a fileRemove request the server
        /// relays to the recipient's agent, which deletes its copy.
        /// </summary>
        public static void deleteDistributed(string _fileNameCode, List<string> _recipients)
        {
            foreach (string recipient in _recipients)
            {
                transBlockStruct updateData = new transBlockStruct();
                updateData.td_filenamecode = _fileNameCode;
                updateData.to_from = Program.g_appPropertyData;
                updateData.to_to = recipient;
                updateData.to_code = "u11";
                Program.g_quadaLioControllTool.updateBlockHistory(updateData, out Newtonsoft.Json.Linq.JObject resObj);
                Program.g_asyncSendClient.Send(loServSignal.lastLedgerUpload, resObj);
                Program.g_asyncSendClient.Send(loServSignal.fileRemoveCall, new List<lrUploadTransData> { new lrUploadTransData { recvUserName = recipient, fileNameCode = _fileNameCode } });
                Program.g_lorreBexLogger.WriteLine("[배포 파일 삭제] " + _fileNameCode + " → " + recipient);
            }
        }

        public static string fileNameOf(string _fileNameCode)
        {
            directorynodeObject node = new directorynodeObjTool().GetDirectoryNodeObjCollection(directoryNodeViewType.FileAndFolder)
                .FirstOrDefault(x => x.NODE_FI_FILENAMECODE == _fileNameCode);
            return node != null ? node.NODE_NAME : string.Empty;
        }
    }
}
