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
    /// Approval lists (EE/CD editions). List type 1: the requests the user drafted
    /// (TB_REQUEST_LIST) and their state. List type 2: the requests waiting for the user's decision
    /// (TB_RESPONSE_LIST), which the user approves or rejects.
    /// </summary>
    public class lorreBexApprovalListForm : Form
    {
        protected readonly int m_menuCode;
        protected readonly int m_listType;
        protected ListView lv_list;
        private List<tbSqlStruct> m_rows = new List<tbSqlStruct>();

        public lorreBexApprovalListForm() : this(3, 1)
        {
        }

        public lorreBexApprovalListForm(int _menuCode, int _listType)
        {
            m_menuCode = _menuCode;
            m_listType = _listType;
            lv_list = new ListView { View = View.Details, FullRowSelect = true, MultiSelect = false, Location = new Point(12, 12), Size = new Size(560, 260) };
            lv_list.Columns.Add("파일", 170);
            lv_list.Columns.Add(m_listType == 2 ? "요청자" : "결재자", 130);
            lv_list.Columns.Add("요청일", 110);
            lv_list.Columns.Add("상태", 60);
            lv_list.Columns.Add("사유", 85);
            Controls.Add(lv_list);
            if (m_listType == 2)
            {
                Button btn_approve = new Button { Text = "승인", Location = new Point(290, 282), Size = new Size(90, 28) };
                Button btn_reject = new Button { Text = "반려", Location = new Point(386, 282), Size = new Size(90, 28) };
                btn_approve.Click += (s, e) => decide(1);
                btn_reject.Click += (s, e) => decide(2);
                Controls.AddRange(new Control[] { btn_approve, btn_reject });
            }
            Button btn_close = new Button { Text = "닫기", Location = new Point(482, 282), Size = new Size(90, 28), DialogResult = DialogResult.Cancel };
            Controls.Add(btn_close);
            CancelButton = btn_close;
            ClientSize = new Size(584, 322);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Text = m_listType == 2 ? "결재 대기" : "결재 요청";
            Load += (s, e) => fillList();
        }

        public static string stateText(long _state)
        {
            return _state == 1 ? "승인" : _state == 2 ? "반려" : "대기";
        }

        protected void fillList()
        {
            lv_list.Items.Clear();
            m_rows = new sqlTool().sendQuery(new tbSqlStruct
            {
                queryType = m_listType == 2 ? "selectTB_RESPONSE_LISTJoinTB_FILE" : "selectTB_REQUEST_LISTJoinTB_FILE"
            }).Where(x => x.returnVal == 1).ToList();
            foreach (tbSqlStruct row in m_rows)
            {
                ListViewItem item = m_listType == 2
                    ? new ListViewItem(new[] { row.FI_FILENAME, row.RSL_DRAFTER, row.RSL_REGDATE, stateText(row.RSL_STATE), row.RSL_REASON })
                    : new ListViewItem(new[] { row.FI_FILENAME, row.RQL_APPROVER, row.RQL_REGDATE, stateText(row.RQL_STATE), row.RQL_REASON });
                lv_list.Items.Add(item);
            }
        }

        private void decide(long _state)
        {
            if (lv_list.SelectedIndices.Count == 0)
            {
                MessageBox.Show("선택한 항목이 없습니다.", "링크라이");
                return;
            }
            tbSqlStruct row = m_rows[lv_list.SelectedIndices[0]];
            new sqlTool().sendQuery(new tbSqlStruct { queryType = "updateTB_RESPONSE_LIST", RSL_RQL_REQ_ID = row.RSL_RQL_REQ_ID, RSL_STATE = _state, searchOption = 1 });
            // The answer goes back as the request came: a "u35" (approved) or "u36" (rejected)
            // record to the drafter in the file's block history, uploaded with the ledger.
            transBlockStruct updateData = new transBlockStruct { td_filenamecode = row.FI_FILENAMECODE, to_from = Program.g_appPropertyData, to_to = row.RSL_DRAFTER, to_code = _state == 1 ? "u35" : "u36", RQL_REQ_ID = row.RSL_RQL_REQ_ID };
            Program.g_quadaLioControllTool.updateBlockHistory(updateData, out Newtonsoft.Json.Linq.JObject resObj);
            Program.g_asyncSendClient.Send(loServSignal.lastLedgerUpload, resObj);
            fillList();
        }
    }
}
