using System;
using System.Drawing;
using System.Windows.Forms;
using lorreBex.dataStruct;

namespace lorreBex
{
    /// <summary>
    /// The copyright holder's terms (smart contract) for a received file, shown before it is opened
    /// when the contract asks for it. OK ("동의") lets the file open; anything else keeps it closed.
    /// </summary>
    public class lorreBexSmartContractForm : Form
    {
        public lorreBexSmartContractForm(tbSqlStruct _file, COPYRIGHTAUTH _contract)
        {
            string yes(long v) => v == 1 ? "허용" : "불가";
            TextBox tb_terms = new TextBox
            {
                Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Location = new Point(12, 12), Size = new Size(360, 200),
                Text = "파일 : " + _file.FI_FILENAME_VIEW + Environment.NewLine
                    + "저작권자 : " + _file.FI_COPYRIGHT_ID + Environment.NewLine
                    + "재배포 : " + yes(_contract.REDIST) + Environment.NewLine
                    + "반출 : " + yes(_contract.EXPORT) + Environment.NewLine
                    + "읽기 전용 : " + (_contract.READONLY == 1 ? "예" : "아니오") + Environment.NewLine
                    + "복사 : " + yes(_contract.COPY) + Environment.NewLine
                    + "인쇄 : " + yes(_contract.PRINT) + Environment.NewLine
                    + "다른 이름으로 저장 : " + yes(_contract.SAVEAS) + Environment.NewLine
                    + "클립보드 : " + yes(_contract.CLIPBOARD) + Environment.NewLine
                    + "사용 횟수 : " + (_contract.USECOUNT == 1 ? _contract.USECOUNTSETTING.ToString() : "제한 없음") + Environment.NewLine
                    + "회수 예정일 : " + _contract.RETRIEVALDATE + Environment.NewLine
                    + "삭제 예정일 : " + _contract.DELDATE
            };
            Button btn_agree = new Button { Text = "동의", Location = new Point(186, 222), Size = new Size(90, 28), DialogResult = DialogResult.OK };
            Button btn_cancel = new Button { Text = "취소", Location = new Point(282, 222), Size = new Size(90, 28), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { tb_terms, btn_agree, btn_cancel });
            AcceptButton = btn_agree;
            CancelButton = btn_cancel;
            ClientSize = new Size(384, 262);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Text = "스마트 계약";
        }
    }
}
