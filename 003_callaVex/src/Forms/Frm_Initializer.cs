using System;
using System.Windows.Forms;
using callaVex.DataStruct;
using callaVex.Modules;
using callaVex.tool;

namespace callaVex.Forms
{
    /// <summary>
    /// 설치 관리자 화면. 단계(StepCnt)마다 화면을 바꾼다.
    /// 1 : 에이전트 서비스 확인 (없으면 설치, 정지 상태면 실행)
    /// 2 : 회원가입 (Uc_register, 완료 시 RegClick으로 3단계 요청)
    /// 3 : 설치 완료 (EDW ID, 개인키를 에이전트 서비스에 저장하고 g_InsResult 표시)
    /// </summary>
    public partial class Frm_Initializer : Form
    {
        private Mdu_esRai m_esRai = new Mdu_esRai();
        private UserControls.Uc_register m_ucRegister = null;

        public short m_stepCnt = 0;

        public Frm_Initializer()
        {
            InitializeComponent();

            // 가입할 계정은 설치 설정 파일의 사용자 메일
            UserDTO.Instance.AU_ID = Program.g_Config.USERMAIL;
            Program.g_lorreBexLogger.WriteLine("설치 관리자 시작 : " + UserDTO.Instance.AU_ID);
        }

        private void Frm_Initializer_Load(object sender, EventArgs e)
        {
            NextStep(1);
        }

        /// <summary>
        /// 해당 단계 화면으로 이동한다.
        /// </summary>
        /// <param name="_stepCnt"> 이동할 단계 </param>
        public void NextStep(short _stepCnt)
        {
            Program.g_lorreBexLogger.WriteLine("설치 단계 : " + _stepCnt);
            this.m_stepCnt = _stepCnt;

            switch (_stepCnt)
            {
                case 1:
                    AgentServiceCheck();
                    NextStep(2);
                    break;

                case 2:
                    this.m_ucRegister = new UserControls.Uc_register();
                    this.m_ucRegister.RegClick += Uc_register_RegClick;
                    ShowStepControl(this.m_ucRegister);
                    break;

                case 3:
                    Mdu_ipcControl ipcControl = new Mdu_ipcControl();
                    ipcControl.PutEdwValue(UserDTO.Instance.EDW_ID);
                    ipcControl.PutPriKeyValue(UserDTO.Instance.PRIVATE_KEY);

                    this.lb_result.Text = Program.g_InsResult;
                    ShowStepControl(this.pn_result);
                    Program.g_lorreBexLogger.WriteLine("설치 완료");
                    break;
            }
        }

        /// <summary>
        /// 에이전트 서비스 확인 : 설치되어 있지 않으면 설치 후 실행, 정지 상태면 실행한다.
        /// </summary>
        private void AgentServiceCheck()
        {
            string serviceStatus = this.m_esRai.GetraltaVik();
            Program.g_lorreBexLogger.WriteLine("에이전트 서비스 상태 : " + serviceStatus);

            if (serviceStatus.Equals("Not Installed"))
            {
                new callaVexTool().raltaVikRun();
            }
            else if (!serviceStatus.Equals("Running"))
            {
                this.m_esRai.raltaVikRun();
            }
        }

        private void ShowStepControl(Control _stepControl)
        {
            this.pn_main.Controls.Clear();
            _stepControl.Dock = DockStyle.Fill;
            this.pn_main.Controls.Add(_stepControl);
            _stepControl.Visible = true;
        }

        /// <summary>
        /// 회원가입 완료 이벤트
        /// </summary>
        private void Uc_register_RegClick(object sender, NextBtnClickEventArgs e)
        {
            NextStep(e.StepCnt);
        }

        private void Btn_finish_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
