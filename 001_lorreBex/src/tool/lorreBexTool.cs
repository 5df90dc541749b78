/*
 * Bundles the agent's Windows helpers: finding the first active WTS session and duplicating its
 * user token into a primary token, launching programs under a dedicated local account, and killing
 * or counting processes by name. checkVhd drives virtual-disk setup by sending commands through
 * ipcTool and branching on each text reply, falling back to creation or reuse dialogs.
 * integrityAgent and plainTextintegrityAgent process three manifest pieces in turn and have
 * compareHash check every listed file's SHA-256, returning a negative code on the first failure
 * and 100 on success. Shared state is read from Program's static fields rather than kept in the
 * class.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Management;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.AccessControl;
using System.Security.Cryptography;
using System.Security.Principal;
using System.ServiceProcess;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using lorreBex.dataStruct;
using quadaLio.tool;

namespace lorreBex.tool
{
	/// <summary>
	/// Holds no instance fields; every member works from its arguments, Program's static fields,
	/// the process list or the file system, so a fresh instance per call behaves the same.
	/// </summary>
	class lorreBexTool
	{
		#region 윈도우 세션 사용자의 푸른에 나타나게 하기
		[DllImport("wtsapi32.dll", SetLastError = true, CharSet = CharSet.Auto)]
		static extern bool WTSQueryUserToken(int sessionId, out IntPtr tokenHandle);

		[DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Auto)]
		public static extern bool DuplicateTokenEx(
			IntPtr existingToken,
			uint desiredAccess,
			IntPtr tokenAttributes,
			SECURITY_IMPERSONATION_LEVEL impersonationLevel,
			TOKEN_TYPE tokenType,
			out IntPtr newToken);

		[DllImport("wtsapi32.dll", SetLastError = true, CharSet = CharSet.Auto)]
		static extern int WTSEnumerateSessions(
			IntPtr hServer,
			int Reserved,
			int Version,
			ref IntPtr ppSessionInfo,
			ref int pCount);

		/// <summary>
		/// Access-mask bits for token handles; ORed together below they give TOKEN_ALL_ACCESS =
		/// 0xF0000 | 0x1FF = 0xF01FF, which already includes TOKEN_ASSIGN_PRIMARY.
		/// </summary>
		static UInt32 STANDARD_RIGHTS_REQUIRED = 0x000F0000;
		static UInt32 STANDARD_RIGHTS_READ = 0x00020000;

		static UInt32 TOKEN_ASSIGN_PRIMARY = 0x00000001;
		static UInt32 TOKEN_DUPLICATE = 0x00000002;
		static UInt32 TOKEN_IMPERSONATE = 0x00000004;
		static UInt32 TOKEN_QUERY = 0x00000008;
		static UInt32 TOKEN_QUERY_SOURCE = 0x00000010;
		static UInt32 TOKEN_ADJUST_PRIVILEGES = 0x00000020;
		static UInt32 TOKEN_ADJUST_GROUPS = 0x00000040;
		static UInt32 TOKEN_ADJUST_DEFAULT = 0x00000080;
		static UInt32 TOKEN_ADJUST_SESSIONID = 0x00000100;

		static UInt32 TOKEN_READ = STANDARD_RIGHTS_READ | TOKEN_QUERY;

		static UInt32 TOKEN_ALL_ACCESS = STANDARD_RIGHTS_REQUIRED |
		  TOKEN_ASSIGN_PRIMARY |
		  TOKEN_DUPLICATE |
		  TOKEN_IMPERSONATE |
		  TOKEN_QUERY |
		  TOKEN_QUERY_SOURCE |
		  TOKEN_ADJUST_PRIVILEGES |
		  TOKEN_ADJUST_GROUPS |
		  TOKEN_ADJUST_DEFAULT |
		  TOKEN_ADJUST_SESSIONID;

		/// <summary>
		/// Values count from zero in declaration order, so SecurityImpersonation is 2, the number
		/// the native DuplicateTokenEx expects.
		/// </summary>
		public enum SECURITY_IMPERSONATION_LEVEL
		{
			SecurityAnonymous,
			SecurityIdentification,
			SecurityImpersonation,
			SecurityDelegation
		}

		/// <summary>
		/// TokenPrimary is pinned to 1 so TokenImpersonation becomes 2, as in the native
		/// TOKEN_TYPE.
		/// </summary>
		public enum TOKEN_TYPE
		{
			TokenPrimary = 1,
			TokenImpersonation
		}

		/// <summary>
		/// Values follow the native order from zero; WTSActive (0) is the state the session search
		/// looks for.
		/// </summary>
		public enum WTS_CONNECTSTATE_CLASS
		{
			WTSActive,
			WTSConnected,
			WTSConnectQuery,
			WTSShadow,
			WTSDisconnected,
			WTSIdle,
			WTSListen,
			WTSReset,
			WTSDown,
			WTSInit
		}

		/// <summary>
		/// Sequential layout mirrors the native session record so PtrToStructure can read each
		/// array element, and its marshaled size sets the stride of the search loop.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		private struct WTS_SESSION_INFO
		{
			public Int32 SessionID;
			[MarshalAs(UnmanagedType.LPStr)]
			public String pWinStationName;
			public WTS_CONNECTSTATE_CLASS State;
		}

		[DllImport("wtsapi32.dll", ExactSpelling = true, SetLastError = false)]
		public static extern void WTSFreeMemory(IntPtr memory);

		/// <summary>
		/// Returns a primary token duplicated from the user of the first active session, or
		/// IntPtr.Zero when the token query or duplication fails; callers must test for zero and
		/// own the returned handle.
		/// </summary>
		public IntPtr GetCurrentUserToken()
		{
			IntPtr currentToken = IntPtr.Zero;
			IntPtr primaryToken = IntPtr.Zero;
			IntPtr zero = IntPtr.Zero;
			int userSessionId = 0;

			IntPtr hUserToken = IntPtr.Zero;
			IntPtr hDuplicatedToken = IntPtr.Zero;
			IntPtr hImpersonationToken = IntPtr.Zero;
			IntPtr pSessionInfo = IntPtr.Zero;

			int nSessionInfoCount = 0;

			// Get session list
			WTSEnumerateSessions(hImpersonationToken, 0, 1, ref pSessionInfo, ref nSessionInfoCount);

			int dataSize = Marshal.SizeOf(typeof(WTS_SESSION_INFO));
			// Walks the unmanaged session array one entry at a time, advancing by the managed
			// struct size; the pointer is kept as IntPtr, so the arithmetic holds for any address
			// width.
			IntPtr current = pSessionInfo;
			// Searches for active session's indentifires

			for (int i = 0; i < nSessionInfoCount; i++)
			{
				WTS_SESSION_INFO si = (WTS_SESSION_INFO)Marshal.PtrToStructure(current, typeof(WTS_SESSION_INFO));
				// Stops at the first active session; if none is active, userSessionId keeps its
				// initial 0 and session 0 is queried below.
				if (WTS_CONNECTSTATE_CLASS.WTSActive == si.State)
				{
					userSessionId = si.SessionID;
					break;
				}
				current = new IntPtr(current.ToInt64() + dataSize);
			}
			// The array is released once the id has been copied into an int, before either early
			// return, so no exit path keeps it.
			WTSFreeMemory(pSessionInfo);

			if (!WTSQueryUserToken(userSessionId, out currentToken))
			{
				return IntPtr.Zero;
			}

			// DuplicateTokenEX로 WTS의 유저 소유 권한 복제
			if (!DuplicateTokenEx(currentToken, TOKEN_ASSIGN_PRIMARY | TOKEN_ALL_ACCESS, IntPtr.Zero, SECURITY_IMPERSONATION_LEVEL.SecurityImpersonation, TOKEN_TYPE.TokenPrimary, out primaryToken))
			{
				return IntPtr.Zero;
			}

			return primaryToken;
		}
		#endregion

		/// <summary>
		/// Returns the lorreBex folder under the path pathTool.MapPath gives for the public roaming
		/// location, creating it on first use; creation errors are swallowed, so the path is
		/// returned even if the folder could not be made.
		/// </summary>
		public string getAppdataPath()
		{
			string appdataPath = Path.Combine(pathTool.MapPath("C:\\Users\\Public\\Roaming"), "lorreBex");
			try
			{
				if (Directory.Exists(appdataPath) == false)
				{
					Directory.CreateDirectory(appdataPath);
				}
			}
			catch (Exception)
			{

			}
			return appdataPath;
		}

		/// <summary>
		/// Kills every process with the given name except the current one and returns how many were
		/// killed; an exception from Kill propagates to the caller and stops the loop.
		/// </summary>
		public int secuFrameProcKill(string targetProcName)
		{
			int iRes = 0;
			Process[] res = Process.GetProcessesByName(targetProcName);
			Process nowPro = Process.GetCurrentProcess();

			foreach (Process p in res)
			{
				if (p.Id != nowPro.Id)
				{
					p.Kill();
					iRes++;
				}
			}

			return iRes;
		}

		/// <summary>
		/// Returns 1 as soon as one other process with the name is found, else 0; the break keeps
		/// the result from ever exceeding 1, so it works as a flag, not a count.
		/// </summary>
		public int secuFrameProcActiveCheck(string targetProcName)
		{
			int iRes = 0;
			Process[] res = Process.GetProcessesByName(targetProcName);
			Process nowPro = Process.GetCurrentProcess();

			foreach (Process p in res)
			{
				if (p.Id != nowPro.Id)
				{
					iRes++;
					break;
				}
			}

			return iRes;
		}

		/// <summary>
		/// Returns the Process objects for the name, including the current process if it matches;
		/// an empty array means none are running.
		/// </summary>
		public Process[] getProcessPid(string targetProcName)
		{
			return Process.GetProcessesByName(targetProcName);
		}

		/// <summary>
		/// Starts fileFullName under the local lorrebex account with its profile loaded, in the
		/// file's own folder. The command line always begins with Program.g_appPropertyData, then
		/// each args entry; each value is wrapped in double quotes, inner quotes are
		/// backslash-escaped and null becomes empty, so property X with args {a b, c} gives "X" "a
		/// b" "c". Any failure, including a null args array, ends in a message box instead of an
		/// exception.
		/// </summary>
		public void runProcessAsLorreBex(string fileFullName, string[] args, bool exitedFlag, Action<object, EventArgs> procExitEvent)
		{
			try
			{
				string LorreBexAccount = "lorrebex";
				// When the WMI lookup finds no such account, an empty domain is passed on.
				string userDomain = this.getUserDomain(LorreBexAccount);

				SecureString password = new SecureString();
				foreach (char ch in "LORREBEX_ACCOUNT_PASSWORD")
				{
					password.AppendChar(ch);
				}

				Process lorreBexProcess = new Process();
				lorreBexProcess.StartInfo.UseShellExecute = false;
				lorreBexProcess.StartInfo.FileName = fileFullName;
				lorreBexProcess.StartInfo.WorkingDirectory = Directory.GetParent(fileFullName).ToString();
				lorreBexProcess.StartInfo.Domain = userDomain;
				lorreBexProcess.StartInfo.UserName = LorreBexAccount;
				lorreBexProcess.StartInfo.Password = password;
				lorreBexProcess.StartInfo.Verb = "runas";
				lorreBexProcess.StartInfo.Arguments = "\"" + (Program.g_appPropertyData ?? "").Replace("\"", "\\\"") + "\"";
				foreach (string arg in args)
				{
					lorreBexProcess.StartInfo.Arguments += " \"" + (arg ?? "").Replace("\"", "\\\"") + "\"";
				}

				lorreBexProcess.StartInfo.LoadUserProfile = true;
				// Exit notification is wired only when exitedFlag is set, and without
				// EnableRaisingEvents the Exited event would never fire; a null procExitEvent
				// falls back to refreshing the main view.
				if(exitedFlag)
				{
					lorreBexProcess.EnableRaisingEvents = true;
					if (procExitEvent == null)
					{
						lorreBexProcess.Exited += new EventHandler(lorreBexProcess_Exited);
					}
					else
					{
						lorreBexProcess.Exited += new EventHandler(procExitEvent);
					}
				}
				// Nothing waits for the launched process; errors from a rejected account, password
				// or path land in the catch below.
				lorreBexProcess.Start();
			}
			catch (Exception e)
			{
				MessageBox.Show("프로세스 구동 실패 : " + e.Message);
			}
		}

		/// <summary>
		/// With no SynchronizingObject set, this runs on a thread-pool thread when the launched
		/// process exits, and only asks Program to refresh the main view.
		/// </summary>
		private void lorreBexProcess_Exited(object sender, EventArgs e)
		{
			Program.g_updateMainView();
		}

		/// <summary>
		/// Scans every Win32_UserAccount through WMI and returns the Domain of the first whose Name
		/// equals the argument exactly, case included; returns an empty string when none matches.
		/// </summary>
		private string getUserDomain(string _lorreBexAccount)
		{
			SelectQuery query = new SelectQuery("Select * from Win32_UserAccount");

			using (ManagementObjectSearcher objSearcher = new ManagementObjectSearcher(new ManagementScope("root\\CIMV2"), query))
			{
				ManagementObjectCollection colResultSet = objSearcher.Get();
				foreach (ManagementObject az in colResultSet)
				{
					if (az["Name"].Equals(_lorreBexAccount))
						return az["Domain"].ToString();
				}
			}
			return "";
		}

		/// 지갑이 있는지 확인하고 PipeServer에 지갑 마운트 또는 생성을 요청합니다.
		public bool checkVhd(string agentVersion)
        {
			// One ipcTool carries every request and each reply string picks the branch: "exists"
			// mounts then grants the current Windows user access, "not exists" either creates the
			// disk at once for the simple agent or asks the user to reuse or create one, and any
			// other reply aborts. Returns false on a failed mount, a cancelled dialog or an
			// unknown reply, true otherwise.
			ipcTool clsTool = new ipcTool();
			ipcStruct param = new ipcStruct();
			
			param.cmd = "vhd check";
			string result = clsTool.sendMessage(param);
			if (result.Equals("exists"))
			{
				Program.g_lorreBexLogger.WriteLine("지갑 존재함. 마운트 시도");
				param = new ipcStruct();
				param.cmd = "vhd mount";
				result = clsTool.sendMessage(param);
				if (!result.Equals("success"))
				{
					MessageBox.Show("vhd 마운트에 실패했습니다.", "링크라이", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
					return false;
				}
				else
				{
					// The mount request object is reused with only cmd and userName changed; only
					// a "success" reply is logged, and any other grant reply leaves the outcome
					// unchanged.
					param.cmd = "authority grant";
					param.userName = Program.g_curWindowsUserName;
					result = clsTool.sendMessage(param);
					if (result == "success")
					{
						Program.g_lorreBexLogger.WriteLine("통신 성공 권한 부여 성공");
					}
				}
			}
			else if (result.Equals("not exists") && agentVersion.Equals("simple"))
			{
				// Simple agents create the disk without prompting: LorreBexDisk.vhd in C:\, size
				// sent as the text "300", keyed by the property data; a failed creation is only
				// logged and the method still returns true.
				param = new ipcStruct();
				param.cmd = "vhd create";
				param.registryKey = Program.g_appPropertyData;
				param.vhdName = "LorreBexDisk.vhd";
				param.vhdPath = "C:\\";
				param.vhdSize = "300";
				param.userName = Program.g_curWindowsUserName;

				string createResult = clsTool.sendMessage(param);
				// An empty reply logs this disk-space message and then, since it is not "success",
				// the generic failure line as well.
				if (createResult.Length == 0)
				{
					Program.g_lorreBexLogger.WriteLine("[실패] 지갑 생성에 실패 했습니다. 디스크 용량을 확인해주세요.");
				}
				if (createResult.Equals("success"))
				{
					Program.g_lorreBexLogger.WriteLine("지갑 생성이 완료되었습니다.");
				}
				else
				{
					Program.g_lorreBexLogger.WriteLine("[실패] 지갑 생성에 실패했습니다. (" + createResult + ")");
				}

				// Access is revoked for the current user after the create attempt, whatever its
				// reply was.
				param = new ipcStruct();
				param.cmd = "authority revoke";
				param.userName = Program.g_curWindowsUserName;
				clsTool.sendMessage(param);
			}
			else if (result.Equals("not exists"))
			{
				// Asks for a disk left from earlier use; any reply other than "not exists" is
				// handed unchanged to the reuse form.
				param = new ipcStruct();
				param.cmd = "previous vhd check";
				result = clsTool.sendMessage(param);
				if (result.Equals("not exists")) //이전에 생성된 가상디스크가 존재하지 않는경우
				{
					lorreBex.vhd.lorreBexVhdCreateForm createFormProc = new vhd.lorreBexVhdCreateForm();
					if (createFormProc.ShowDialog() != DialogResult.OK)
					{
						Program.g_lorreBexLogger.WriteLine("vhd 생성 취소하여 프로그램 종료");
						return false;
					}
				}
				else
				{
					//이전에 생성된 지갑이 있는 경우
					DialogResult dlgRes = MessageBox.Show("이전에 사용하던 .vhd가 존재합니다. 사용하시겠습니까?", "링크라이", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					if (dlgRes == DialogResult.Yes)
					{
						lorreBex.vhd.lorreBexPreviousVhdCheckFrom vhdCheckForm = new vhd.lorreBexPreviousVhdCheckFrom(result);
						if (vhdCheckForm.ShowDialog() != DialogResult.OK)
						{
							Program.g_lorreBexLogger.WriteLine("vhd 생성 취소하여 프로그램 종료");
							return false;
						}
					}
					else if (dlgRes == DialogResult.No)
					{
						lorreBex.vhd.lorreBexVhdCreateForm createFormProc = new vhd.lorreBexVhdCreateForm();
						if (createFormProc.ShowDialog() != DialogResult.OK)
						{
							Program.g_lorreBexLogger.WriteLine("vhd 생성 취소하여 프로그램 종료");
							return false;
						}
					}
				}
			}
			else
			{
				MessageBox.Show("지갑 존재 여부 확인 실패", "링크라이", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
				return false;
			}

			// Reached on every path that returns true; sends a registry query for lastTokenHex
			// with empty property data and discards the reply.
			param = new ipcStruct();
			param.cmd = "registry query";
			param.appPropertyData = "";
			param.registryKey = "lastTokenHex";
			clsTool.sendMessage(param);
			return true;
		}

		/// <summary>
		/// Checks three manifest pieces in order and stops at the first failure. For each piece it
		/// removes a stale decrypted copy, decrypts the .conf into .conf.dec, waits 5 s once if the
		/// output is not there yet, has compareHash check the listed files, then deletes the
		/// decrypted copy. Returns 100 on success, -60 without the folder, -100, -200 or -300 when
		/// piece 0, 1 or 2 fails to decrypt, compareHash's code on a bad file, or -400 on any other
		/// exception.
		/// </summary>
		public int integrityAgent()
		{
			CryptionTool cryptionTool = new CryptionTool();
			string integrityDirPath = this.getAppdataPath() + "\\lorreBexIntegrity";
			string restorePiecePath00 = integrityDirPath + Path.DirectorySeparatorChar + "lorreBexPiece00.conf.dec";
			string restorePiecePath01 = integrityDirPath + Path.DirectorySeparatorChar + "lorreBexPiece01.conf.dec";
			string restorePiecePath02 = integrityDirPath + Path.DirectorySeparatorChar + "lorreBexPiece02.conf.dec";

			try
			{
				if (Directory.Exists(integrityDirPath) == false)
				{
					Program.g_lorreBexLogger.WriteLine("[오류] 에이전트 무결성 검증 실패[2] - Integrity 디렉토리 손상 의심. 에이전트를 재설치해야합니다.");
					return -60;
				}
				else
				{
					// Deletion errors here and after each check are swallowed, so a leftover file
					// that cannot be removed does not by itself stop the check.
					try
					{
						if(File.Exists(restorePiecePath00))
                        {
							File.Delete(restorePiecePath00);
                        }
					}
					catch(Exception)
                    {

                    }

					if(cryptionTool.deCryptoFileReadFromCryptoFile(integrityDirPath + Path.DirectorySeparatorChar + "lorreBexPiece00.conf", restorePiecePath00) <0)
                    {
						Program.g_lorreBexLogger.WriteLine("[오류] 에이전트 무결성 검증 실패[3] - lorreBexPiece 손상 의심. 에이전트를 재설치해야합니다.");
						return -100;
                    }

					if (File.Exists(restorePiecePath00) == false)
					{
						// Waits only once; if the file is still missing, compareHash cannot open
						// it and returns -999.
						Thread.Sleep(5000);
					}

					int compareResult = this.compareHash(restorePiecePath00);
					// On a failed check the decrypted copy is left in place; the delete before the
					// next decryption clears it on a later run.
					if (compareResult < 0)
                    {
						return compareResult;
                    }

					try
					{
						if (File.Exists(restorePiecePath00))
						{
							File.Delete(restorePiecePath00);
						}
					}
					catch (Exception)
					{

					}

					try
					{
						if(File.Exists(restorePiecePath01))
                        {
							File.Delete(restorePiecePath01);
                        }
					}
					catch (Exception)
					{

					}

					if(cryptionTool.deCryptoFileReadFromCryptoFile(integrityDirPath + Path.DirectorySeparatorChar + "lorreBexPiece01.conf", restorePiecePath01) < 0)
                    {
						Program.g_lorreBexLogger.WriteLine("[오류] 에이전트 무결성 검증 실패[6] - lorreBexPiece 손상 의심. 에이전트를 재설치해야합니다.");
						return -200;
                    }

					if (File.Exists(restorePiecePath01) == false)
					{
						Thread.Sleep(5000);
					}

					compareResult = this.compareHash(restorePiecePath01);
					if (compareResult < 0)
					{
						return compareResult;
					}

					try
					{
						if (File.Exists(restorePiecePath01))
						{
							File.Delete(restorePiecePath01);
						}
					}
					catch (Exception)
					{

					}

					try
					{
						if (File.Exists(restorePiecePath02))
						{
							File.Delete(restorePiecePath02);
						}
					}
					catch (Exception)
					{

					}

					if(cryptionTool.deCryptoFileReadFromCryptoFile(integrityDirPath + Path.DirectorySeparatorChar + "lorreBexPiece02.conf", restorePiecePath02) < 0)
                    {
						Program.g_lorreBexLogger.WriteLine("[오류] 에이전트 무결성 검증 실패[7] - lorreBexPiece 손상 의심. 에이전트를 재설치해야합니다.");
						return -300;
					}

					if (File.Exists(restorePiecePath02) == false)
					{
						Thread.Sleep(5000);
					}

					compareResult = this.compareHash(restorePiecePath02);
					if (compareResult < 0)
					{
						return compareResult;
					}

					try
					{
						if (File.Exists(restorePiecePath02))
						{
							File.Delete(restorePiecePath02);
						}
					}
					catch (Exception)
					{

					}

				}
			}
			catch (Exception e)
			{
				Program.g_lorreBexLogger.WriteLine("[오류] 에이전트 무결성 검증 실패[1] : " + e.Message);
				Program.g_lorreBexLogger.WriteLine(e.StackTrace);
				return -400;
			}

			return 100;
		}

		/// <summary>
		/// Reads the plain .conf pieces from Program.g_curDirPath and writes each processed copy to
		/// a .conf.enc path that compareHash then reads. The crypto calls' return values are not
		/// checked, so a failed step surfaces as a compareHash code, such as -999 when the .enc
		/// file is missing. The finally block deletes all three .enc files on every exit, early
		/// returns included.
		/// </summary>
		public int plainTextintegrityAgent()
		{
			string integrityDirPath = Program.g_curDirPath + "\\lorreBexIntegrity";
			string restorePiecePath00 = integrityDirPath + Path.DirectorySeparatorChar + "lorreBexPiece00.conf";
			string restorePiecePath01 = integrityDirPath + Path.DirectorySeparatorChar + "lorreBexPiece01.conf";
			string restorePiecePath02 = integrityDirPath + Path.DirectorySeparatorChar + "lorreBexPiece02.conf";

			string encPath00 = integrityDirPath + Path.DirectorySeparatorChar + "lorreBexPiece00.conf.enc";
			string encPath01 = integrityDirPath + Path.DirectorySeparatorChar + "lorreBexPiece01.conf.enc";
			string encPath02 = integrityDirPath + Path.DirectorySeparatorChar + "lorreBexPiece02.conf.enc";

			CryptionTool cryptionTool = new CryptionTool();

			try
			{
				if (Directory.Exists(integrityDirPath) == false)
				{
					Program.g_lorreBexLogger.WriteLine("[오류] 에이전트 무결성 검증 실패[2] - Integrity 디렉토리 손상 의심. 에이전트를 재설치해야합니다.");
					return -60;
				}
				else
				{

					cryptionTool.deCryptoFileReadFromCryptoFile(restorePiecePath00, encPath00);
					int compareResult = this.compareHash(encPath00);
					if (compareResult < 0)
	                {
						return compareResult;
					}

					cryptionTool.deCryptoFileReadFromCryptoFile(restorePiecePath01, encPath01);
					compareResult = this.compareHash(encPath01);
					if (compareResult < 0)
					{
						return compareResult;
					}

					cryptionTool.deCryptoFileReadFromCryptoFile(restorePiecePath02, encPath02);
					compareResult = this.compareHash(encPath02);
					if (compareResult < 0)
					{
						return compareResult;
					}
				}
			}
			catch (Exception e)
			{
				Program.g_lorreBexLogger.WriteLine("[오류] 에이전트 무결성 검증 실패[1] : " + e.Message);
				Program.g_lorreBexLogger.WriteLine(e.StackTrace);
				return -400;
			} 
			finally
            {
				if (File.Exists(encPath00))
				{
					File.Delete(encPath00);
				}

				if (File.Exists(encPath01))
				{
					File.Delete(encPath01);
				}

				if (File.Exists(encPath02))
				{
					File.Delete(encPath02);
				}
			}

			return 100;
		}

		/// <summary>
		/// Reads lines of path=hash, splitting on every '=' and using only the first two parts.
		/// Each listed file is hashed with SHA-256 and compared to the recorded text exactly, case
		/// included: -99 when hashing reports "fail", -199 on a mismatch, -999 if the manifest
		/// cannot be read, else 1. Lines without '=' are skipped, so an empty manifest passes.
		/// </summary>
		private int compareHash(string filePath)
		{
			CryptionTool cryptionTool = new CryptionTool();
			try
			{
				using (StreamReader fileReader = new StreamReader(filePath))
				{
					string line = "";
					while ((line = fileReader.ReadLine()) != null)
					{
						if (line.IndexOf("=") != -1)
						{
							string[] content = line.Split('=');
							if (content.Length >= 2)
							{
								string hash = cryptionTool.GetSHA256OfFile(content[0]);
								if (hash.Equals("fail"))
								{
									Program.g_lorreBexLogger.WriteLine("[오류] 에이전트 무결성 검증 실패[4] - " + content[0] + " 손상 의심. 에이전트를 재설치해야합니다.");
									return -99; //파일 없음
								}
								else if (content[1].Equals(hash) == false)
								{
									Program.g_lorreBexLogger.WriteLine("[오류] 에이전트 무결성 검증 실패[5] - " + content[0] + " 손상 의심. 에이전트를 재설치해야합니다.");
									return -199; //결과 해시코드 다름
								}
							}
						}
					}
				}
			}
			catch (Exception e)
			{
				Program.g_lorreBexLogger.WriteLine("[오류] 에이전트 무결성 검증 실패[6]" + e.Message);
				return -999;
			}

			return 1;
		}

		/// <summary>
		/// Builds a string of _resLent random decimal digits. Bytes 250 to 255 are redrawn so 0 to
		/// 249 map evenly, 25 values per digit; byte 137 gives 7. A zero or negative length returns
		/// an empty string.
		/// </summary>
		public String GetRandCharset(int _resLent)
		{
			string tmpKey = string.Empty;

			using (RandomNumberGenerator rand = RandomNumberGenerator.Create())
			{
				byte[] buf = new byte[1];
				for (int i = 0; i < _resLent; i++)
				{
					do
					{
						rand.GetBytes(buf);
					} while (buf[0] >= 250);
					tmpKey += (buf[0] % 10).ToString();
				}
			}

			return tmpKey;
		}

		/// <summary>
		/// Returns 1 if the file opens for read/write with no sharing, 0 on any IOException,
		/// including a missing file since FileNotFoundException is an IOException, and -1 with a
		/// log line for other errors such as access denied.
		/// </summary>
		public int CheckUsedFile(string _filePath)
		{
			try
			{
				using (FileStream stream = File.Open(_filePath, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
				{
					/* 해당 파일은 사용중이 아님 */
					return 1;
				}
			}
			catch (IOException)
			{
				/* 해당 파일은 사용중. */
				return 0;
			}
			catch (Exception e)
			{
				Program.g_lorreBexLogger.WriteLine("파일 검사 실패:" + e.Message);
				return -1;
			}
		}

		/// <summary>
		/// Draws the property data and the current time as yy-MM-dd HH:mm in bold white 20-point
		/// Arial at (250, 220) on watermark_source.bmp from the startup folder, saving the result
		/// beside it as watermark.bmp; failures are only logged.
		/// </summary>
		public void waterMarkChange()
		{
			try
			{
				string inPath = Application.StartupPath + "\\watermark_source.bmp";
				string outPath = Application.StartupPath + "\\watermark.bmp";
				using (Bitmap bm = new Bitmap(inPath))
				{
					using (Graphics gs = Graphics.FromImage(bm))
					{
						Font f = new Font("Arial", 20, FontStyle.Bold);
						Brush b = new SolidBrush(Color.White);
						PointF p = new PointF(250, 220);
						gs.DrawString(Program.g_appPropertyData  + " " + DateTime.Now.ToString("yy-MM-dd HH:mm"), f, b, p);
					}
					bm.Save(outPath);
				}
			}
			catch (Exception e)
			{
				Program.g_lorreBexLogger.WriteLine("[워터마크 이미지 생성 실패] : " + e.Message);
			}
		}
	}
}
