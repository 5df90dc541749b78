/*
 * Registers a local file in the folder given by a folder index, then asks over IPC for a Windows
 * file association for its extension. fileInput first checks that folder for a file with the same
 * name. If the name is free, it builds an ipcStruct from the file, derives a SHA-256 registration
 * id, uploads through sqlTool, signals ledgerUpload and refreshes the main view. On a clash the
 * user may choose a new name, and dupFileInput repeats the same steps under it, calling itself
 * again while the new name still clashes. Each step after the duplicate query has its own try
 * block, so a failure is logged and the later steps still run.
 */
using lorreBex.dataStruct;
using lorreBex.tool;
using Newtonsoft.Json;
using Newtonsoft.Json.Bson;
using Newtonsoft.Json.Linq;
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.DirectoryServices;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Management;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.ServiceProcess;
using System.Windows.Forms;
using System.Security.Cryptography;

namespace lorreBex
{
    internal class lorreBexFileInput
    {
        /// <summary>
        /// These extensions get the bundled image viewer as their association; matching ignores
        /// case under the current culture, so "PNG" matches "png".
        /// </summary>
        private static string[] imageViewerExt = new string[] { "jpg", "jpeg", "png", "gif", "bmp", "tiff", "webp", "svg", "eps" };
        /// <summary>
        /// These extensions go to Windows Media Player when its x86 path exists; otherwise they
        /// fall back to the registry's Executable value like any other type.
        /// </summary>
        private static string[] videoExt = new string[] { "mp4", "avi", "mkv", "mov", "wmv", "flv", "webm", "rmvb", "3gp", "mpeg", "vob" };

        public lorreBexFileInput()
        {
        }

        // 파일업로드
        public void fileInput(System.IO.FileInfo selectFile, int m_super_DI_IDX)
        {
            // m_super_DI_IDX is the folder index used both by the duplicate-name query and by the
            // upload; the whole method runs on the calling thread, including the modal dialogs
            // shown on a clash.
            lorreBex.tool.quadaLioControllTool fileInputtool = new lorreBex.tool.quadaLioControllTool();
            List<tbSqlStruct> resultData = new List<tbSqlStruct>();
            lorreBex.tool.CryptionTool cryptTool = new lorreBex.tool.CryptionTool();
            lorreBex.tool.lorreBexTool cmultool = new lorreBex.tool.lorreBexTool();

            lorreBex.dataStruct.ipcStruct data = new lorreBex.dataStruct.ipcStruct();
            lorreBex.tool.sqlTool st = new lorreBex.tool.sqlTool();
            lorreBex.tool.ipcTool ipcTool = new lorreBex.tool.ipcTool();
            String uuidPlus = String.Empty;
            String fileHash = String.Empty;
            string extension = string.Empty;
            string[] tempList;

            // A name counts as taken when the selectDupTB_FILE query with searchOption 1 returns
            // any row for this name and folder index; FI_FILENAME and FI_FILENAME_VIEW both carry
            // the file's own name here.
            tbSqlStruct _sqlTest4 = new tbSqlStruct();
            _sqlTest4.queryType = "selectDupTB_FILE";
            _sqlTest4.FI_FILENAME = selectFile.Name;
            _sqlTest4.FI_FILENAME_VIEW = selectFile.Name;
            _sqlTest4.FI_DI_IDX = m_super_DI_IDX;
            _sqlTest4.searchOption = 1;
            if (st.sendQuery(_sqlTest4, "").Count == 0)
            {
                // Reads the file's details into data, including the FI_FILENAME and fileHash that
                // the hash step below uses.
                data = fileInputtool.fileInputDataCall(selectFile.ToString());

                // The registration id is a SHA-256 over the app property data, the user id, a
                // 17-digit time stamp (hh is the 12-hour clock), four random characters and the
                // file name, so two uploads in the same millisecond still differ by the random
                // part. If this throws, uuidPlus and fileHash stay empty and the upload below
                // still runs with them.
                try
                {
                    // 파일 해쉬 생성
                    uuidPlus = cryptTool.GetSHA256OfString(Program.g_appPropertyData + Program.g_EDW_ID + DateTime.Now.ToString("yyyyMMddhhmmssfff") + cmultool.GetRandCharset(4) + data.FI_FILENAME);
                    fileHash = data.fileHash;
                }
                catch (System.Exception e)
                {
                    Program.g_lorreBexLogger.WriteLine("[fileInput] 파일 등록 해쉬 생성 실패 : " + e.Message);
                }

                // 파일업로드 
                try
                {

                    // data is filled again from disk before the upload; the ipcStruct returned
                    // here is also the one sent later for the association step.
                    data = fileInputtool.fileInputDataCall(selectFile.ToString());
                    string strFilePath = data.fileFullPath;
                    JObject output;
                    // sendInput receives the path, application path, id, content hash and folder
                    // index, and returns its reply in output, which is only logged.
                    st.sendInput(data.fileFullPath, data.applicationPath, uuidPlus, fileHash, m_super_DI_IDX, out output);
                    Program.g_lorreBexLogger.WriteLine("파일 등록 테스트 : " + output);
                    // The server gets ledgerUpload with no payload, then the main view is redrawn;
                    // an exception anywhere in this block skips the rest of it and is only logged.
                    Program.g_asyncSendClient.Send(loServSignal.ledgerUpload, null);
                    // 폼 갱신
                    Program.g_updateMainView.Invoke();
                }
                catch (System.Exception e)
                {
                    Program.g_lorreBexLogger.WriteLine("[fileInput] 파일 등록 실패 : " + e.Message);

                }

                try
                {
                    // 폴더 및 파일 대상으로 윈도우 연결프로그램 설정
                    tempList = (selectFile.FullName).Split('.');
                    // The extension is the text after the last dot of the full path: for
                    // C:\docs\report.v2.pdf the split gives three parts, and the last one, pdf,
                    // becomes the key .pdf.
                    extension = tempList[tempList.Length - 1];

                    // Only the Executable entry of these registry values is read; if it is absent
                    // the indexer throws KeyNotFoundException, which the catch below logs, and no
                    // association message is sent.
                    Dictionary<string, string> curRegistryInfo = lorreBexGetValueDictionary.GetValueDictionary("." + extension);
                    data.cmd = "checkconnectProc";
                    data.appPropertyData = Program.g_appPropertyData;
                    data.registryKey = "." + extension;

                    // Checks run in this order: image list, then pdf (ordinal, ignoring case),
                    // then video list, else the registry's current program. The two viewers are
                    // looked for next to the running program in g_curDirPath.
                    if (imageViewerExt.Count(x => x.Equals(extension, StringComparison.CurrentCultureIgnoreCase)) > 0)
                        data.registryValue = Program.g_curDirPath + System.IO.Path.DirectorySeparatorChar + "lorrebexImgViewer.exe";
                    else if (string.Equals(extension, "pdf", StringComparison.OrdinalIgnoreCase))
                        data.registryValue = Program.g_curDirPath + System.IO.Path.DirectorySeparatorChar + "lorreBexPdfViewer.exe";
                    else if (videoExt.Count(x => x.Equals(extension, StringComparison.CurrentCultureIgnoreCase)) > 0)
                        if (System.IO.File.Exists(@"C:\Program Files (x86)\Windows Media Player\wmplayer.exe")) data.registryValue = @"C:\Program Files (x86)\Windows Media Player\wmplayer.exe"; else data.registryValue = curRegistryInfo["Executable"];
                    else
                        data.registryValue = curRegistryInfo["Executable"];

                    // The association request travels as the same ipcStruct, now carrying cmd
                    // checkconnectProc, the app property data and the key and value pair.
                    ipcTool.sendMessage(data);
                }
                catch (Exception e)
                {
                    Program.g_lorreBexLogger.WriteLine("[req_fileInput] 연결프로그램 등록 실패 : " + e.Message);
                }

            }
            else
            {

                // On a clash the user is asked whether to add the file under another name;
                // answering No returns at once, which also skips the refresh at the end of the
                // method.
                if (MessageBox.Show("대상 폴더에 이름이 동일한 파일이 이미 있습니다. 이름 변경 후 추가하시겠습니까?", "링크라이", System.Windows.Forms.MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // The using block disposes the rename dialog. Only OK leads to dupFileInput
                    // with ChangedName; any other result falls through to the final refresh.
                    using (lorreBexDuplicateChangeNameForm dupNameCheck = new lorreBexDuplicateChangeNameForm(selectFile.Name, m_super_DI_IDX))
                    {
                        if (dupNameCheck.ShowDialog() == DialogResult.OK)
                        {
                            string changeName = dupNameCheck.ChangedName;
                            dupFileInput(changeName, selectFile, m_super_DI_IDX);
                        }
                    }
                }
                else
                {
                    return;
                }
            }

            // 폼 갱신
            Program.g_updateMainView.Invoke();


        }

        /// <summary>
        /// Follows the same sequence as fileInput, but the duplicate query and the upload use
        /// m_changeName while the content still comes from selectFile; the upload goes through
        /// dupSendInput, which also receives the new name.
        /// </summary>
        public void dupFileInput(String m_changeName, System.IO.FileInfo selectFile, int m_super_DI_IDX)
        {
            lorreBex.tool.quadaLioControllTool fileInputtool = new lorreBex.tool.quadaLioControllTool();
            List<tbSqlStruct> resultData = new List<tbSqlStruct>();
            lorreBex.tool.CryptionTool cryptTool = new lorreBex.tool.CryptionTool();
            lorreBex.tool.lorreBexTool cmultool = new lorreBex.tool.lorreBexTool();

            lorreBex.dataStruct.ipcStruct data = new lorreBex.dataStruct.ipcStruct();
            lorreBex.tool.sqlTool st = new lorreBex.tool.sqlTool();
            lorreBex.tool.ipcTool ipcTool = new lorreBex.tool.ipcTool();
            String uuidPlus = String.Empty;
            String fileHash = String.Empty;
            string extension = string.Empty;
            string[] tempList;

            tbSqlStruct _sqlTest4 = new tbSqlStruct();
            _sqlTest4.queryType = "selectDupTB_FILE";
            _sqlTest4.FI_FILENAME = m_changeName;
            _sqlTest4.FI_FILENAME_VIEW = m_changeName;
            _sqlTest4.FI_DI_IDX = m_super_DI_IDX;
            _sqlTest4.searchOption = 1;

            lorreBex.tool.sqlTool sqlTool = new lorreBex.tool.sqlTool();
            // If the chosen name is taken too, the else branch asks again and recurses. The chain
            // ends only when a free name is uploaded or the user declines or cancels, and each
            // returning level then refreshes the view once more.
            if (sqlTool.sendQuery(_sqlTest4, "").Count == 0)
            {
                data = fileInputtool.fileInputDataCall(selectFile.ToString());

                try
                {
                    // 파일 해쉬 생성
                    uuidPlus = cryptTool.GetSHA256OfString(Program.g_appPropertyData + Program.g_EDW_ID + DateTime.Now.ToString("yyyyMMddhhmmssfff") + cmultool.GetRandCharset(4) + data.FI_FILENAME);
                    fileHash = data.fileHash;
                }
                catch (System.Exception e)
                {
                    Program.g_lorreBexLogger.WriteLine("[fileInput] 파일 등록 해쉬 생성 실패 : " + e.Message);
                }

                // 파일업로드 
                try
                {

                    data = fileInputtool.fileInputDataCall(selectFile.ToString());
                    string strFilePath = data.fileFullPath;
                    JObject output;
                    // dupSendInput takes the changed name as an extra argument before output; the
                    // id hash above is still built from the on-disk FI_FILENAME, not from
                    // m_changeName.
                    st.dupSendInput(data.fileFullPath, data.applicationPath, uuidPlus, fileHash, m_super_DI_IDX, m_changeName, out output);
                    Program.g_lorreBexLogger.WriteLine("파일 등록 테스트 : " + output);
                    Program.g_asyncSendClient.Send(loServSignal.ledgerUpload, null);
                    // 폼 갱신
                    Program.g_updateMainView.Invoke();
                }
                catch (System.Exception e)
                {
                    Program.g_lorreBexLogger.WriteLine("[fileInput] 파일 등록 실패 : " + e.Message);

                }

                try
                {
                    // 폴더 및 파일 대상으로 윈도우 연결프로그램 설정
                    tempList = (selectFile.FullName).Split('.');
                    // The extension and association still come from the original file path, so
                    // renaming does not change which viewer is registered.
                    extension = tempList[tempList.Length - 1];

                    Dictionary<string, string> curRegistryInfo = lorreBexGetValueDictionary.GetValueDictionary("." + extension);
                    data.cmd = "checkconnectProc";
                    data.appPropertyData = Program.g_appPropertyData;
                    data.registryKey = "." + extension;

                    if (imageViewerExt.Count(x => x.Equals(extension, StringComparison.CurrentCultureIgnoreCase)) > 0)
                        data.registryValue = Program.g_curDirPath + System.IO.Path.DirectorySeparatorChar + "lorrebexImgViewer.exe";
                    else if (string.Equals(extension, "pdf", StringComparison.OrdinalIgnoreCase))
                        data.registryValue = Program.g_curDirPath + System.IO.Path.DirectorySeparatorChar + "lorreBexPdfViewer.exe";
                    else if (videoExt.Count(x => x.Equals(extension, StringComparison.CurrentCultureIgnoreCase)) > 0)
                        if (System.IO.File.Exists(@"C:\Program Files (x86)\Windows Media Player\wmplayer.exe")) data.registryValue = @"C:\Program Files (x86)\Windows Media Player\wmplayer.exe"; else data.registryValue = curRegistryInfo["Executable"];
                    else
                        data.registryValue = curRegistryInfo["Executable"];

                    ipcTool.sendMessage(data);
                }
                catch (Exception e)
                {
                    Program.g_lorreBexLogger.WriteLine("[req_fileInput] 연결프로그램 등록 실패 : " + e.Message);
                }

            }
            else
            {
                if (MessageBox.Show("대상 폴더에 이름이 동일한 파일이 이미 있습니다. 이름 변경 후 추가하시겠습니까?", "링크라이", System.Windows.Forms.MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // The dialog opens with the original file name, even when this call was
                    // reached with a changed name.
                    using (lorreBexDuplicateChangeNameForm dupNameCheck = new lorreBexDuplicateChangeNameForm(selectFile.Name, m_super_DI_IDX))
                    {
                        if (dupNameCheck.ShowDialog() == DialogResult.OK)
                        {
                            string changeName = dupNameCheck.ChangedName;
                            dupFileInput(changeName, selectFile, m_super_DI_IDX);
                        }
                    }
                }
                else
                {
                    return;
                }
            }

            // 폼 갱신
            Program.g_updateMainView.Invoke();


        }

        /// <summary>
        /// Logs obj's runtime type and compares it with t for exact equality, so a derived type
        /// returns false. A null obj gives false for any non-null t, and true only when t is also
        /// null.
        /// </summary>
        private bool TypeCompare(Object obj, System.Type t)
        {
            Program.g_lorreBexLogger.WriteLine("RecvSignal Type 디버그 : " + obj?.GetType());
            if (obj?.GetType() != t)
            {
                Program.g_lorreBexLogger.WriteLine("RecvSignal Type 비교 실패 Type : " + obj?.GetType());
                return false;
            }
            return true;
        }
    }
}
