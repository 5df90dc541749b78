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
    /// "저작권 요청": asks the holder of a received file for a right on it (redistribution, export,
    /// editing, copyright transfer). The request is a TB_REQUEST_LIST row (state 0, waiting) that
    /// the copyright operation list then shows, and a "u34" record in the file's block history to
    /// the holder, uploaded with the ledger: the holder's ledger download lists it for approval.
    /// </summary>
    public class lorrebexPermissionRequestForm : Form
    {
        public static readonly string[] REQUEST_KINDS = { "재배포", "반출", "편집", "저작권 이전" };

        private ComboBox cb_file;
        private ComboBox cb_kind;
        private TextBox tb_reason;
        private List<tbSqlStruct> m_files;

        public lorrebexPermissionRequestForm()
        {
            m_files = new sqlTool().sendQuery(new tbSqlStruct { queryType = "selectTB_FILE" })
                .Where(x => x.FI_IDX > 0 && x.FI_COPYRIGHT_ID.Length > 0 && x.FI_COPYRIGHT_ID != Program.g_appPropertyData).ToList();
            cb_file = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(90, 12), Size = new Size(260, 23) };
            foreach (tbSqlStruct file in m_files)
            {
                cb_file.Items.Add(file.FI_FILENAME_VIEW + " (" + file.FI_COPYRIGHT_ID + ")");
            }
            cb_kind = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(90, 44), Size = new Size(160, 23) };
            cb_kind.Items.AddRange(REQUEST_KINDS);
            cb_kind.SelectedIndex = 0;
            tb_reason = new TextBox { Multiline = true, Location = new Point(90, 76), Size = new Size(260, 70) };
            Button btn_ok = new Button { Text = "요청", Location = new Point(164, 156), Size = new Size(90, 28) };
            Button btn_cancel = new Button { Text = "취소", Location = new Point(260, 156), Size = new Size(90, 28), DialogResult = DialogResult.Cancel };
            btn_ok.Click += btn_ok_Click;
            Controls.AddRange(new Control[] {
                new Label { Text = "파일", Location = new Point(12, 15), Size = new Size(75, 20) }, cb_file,
                new Label { Text = "요청 권한", Location = new Point(12, 47), Size = new Size(75, 20) }, cb_kind,
                new Label { Text = "사유", Location = new Point(12, 79), Size = new Size(75, 20) }, tb_reason, btn_ok, btn_cancel });
            CancelButton = btn_cancel;
            ClientSize = new Size(364, 196);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Text = "저작권 요청";
        }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            if (cb_file.SelectedIndex < 0)
            {
                MessageBox.Show("요청할 파일을 선택하세요.", "링크라이");
                return;
            }
            tbSqlStruct file = m_files[cb_file.SelectedIndex];
            string reqId = Guid.NewGuid().ToString("N");
            List<tbSqlStruct> result = new sqlTool().sendQuery(new tbSqlStruct
            {
                queryType = "insertTB_REQUEST_LIST",
                RQL_FI_IDX = file.FI_IDX,
                RQL_REQ_ID = reqId,
                RQL_CLASSIFICATION = cb_kind.SelectedIndex + 1,
                RQL_APPROVER = file.FI_COPYRIGHT_ID,
                RQL_DRAFTER = Program.g_appPropertyData,
                RQL_STATE = 0,
                RQL_ORDER = 1,
                RQL_REASON = tb_reason.Text.Trim(),
                searchOption = 1
            });
            if (result.Count == 0)
            {
                MessageBox.Show("요청 등록에 실패했습니다.", "링크라이");
                return;
            }
            transBlockStruct updateData = new transBlockStruct
            {
                td_filenamecode = file.FI_FILENAMECODE, to_from = Program.g_appPropertyData, to_to = file.FI_COPYRIGHT_ID, to_code = "u34",
                RQL_REQ_ID = reqId, RQL_CLASSIFICATION = cb_kind.SelectedIndex + 1, RQL_APPROVER = file.FI_COPYRIGHT_ID,
                RQL_DRAFTER = Program.g_appPropertyData, RQL_REGDATE = DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss"), RQL_REASON = tb_reason.Text.Trim()
            };
            Program.g_quadaLioControllTool.updateBlockHistory(updateData, out Newtonsoft.Json.Linq.JObject resObj);
            Program.g_asyncSendClient.Send(loServSignal.lastLedgerUpload, resObj);
            MessageBox.Show("저작권 요청이 등록되었습니다.", "링크라이");
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
