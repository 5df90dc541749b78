using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.DirectoryServices.AccountManagement;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Principal;
using System.ServiceProcess;
using System.Windows.Forms;
using System.Xml.Serialization;
using lorreBex.action;
using lorreBex.buttonAction;
using lorreBex.dataStruct;
using lorreBex.tool;
using lorreBex.userControls;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;

namespace lorreBex
{
	public partial class lorreBexMainForm : Form
	{
		/// <summary>
		/// Shows the upload dialog modally. The using block disposes it when ShowDialog returns,
		/// and the main view is not refreshed afterwards.
		/// </summary>
		private void btn_send_Click(object sender, EventArgs e)
		{
			try
			{
				using (lorrebexFileUploadForm form = new lorrebexFileUploadForm())
				{
					form.Owner = this;
					form.ShowDialog();
				}
			}
			catch (Exception ex)
			{
				Program.g_lorreBexLogger.WriteLine("[오류] btn_send_Click: " + ex.Message + ex.StackTrace);
			}
		}

		/// <summary>
		/// Picks the target folder for a new file by trying several selection sources in turn, each
		/// in its own try. Any exception in one source drops through to the next, ending with the
		/// folder whose index is 1.
		/// </summary>
		private void btn_addFile_Click(object sender, EventArgs e)
		{
			TreeNode selectedNode = ltv_dirViewer.SelectedNode;
			try
			{
				// Rebuilds the shared folder collection before any lookup, so this handler reads
				// current folder data. btn_addFolder and btn_delFile also read this field.
				m_directoryNodeCollection = new directorynodeObjTool().GetDirectoryNodeObjCollection(directoryNodeViewType.Folder, "", 0);
				try
				{
					// With nothing selected, the indexer throws, which moves the search to the
					// tree view's selected node.
					ListViewItem listViewItem = lv_fileList.SelectedItems[0];
					if (listViewItem.Tag.ToString() == "File")
					{
						// This return leaves the whole handler, not just this level, so a selected
						// file stops the fallback chain and no form is created.
						return;
					}
					// If no folder has a matching NODE_DI_IDX, FirstOrDefault yields null and
					// reading NODE_DI_IDX throws. A non-numeric Name makes int.Parse throw. Either
					// case falls through to the next catch.
					new lorrebexFileInputForm(m_directoryNodeCollection.FirstOrDefault((directorynodeObject x) => x.NODE_DI_IDX == int.Parse(listViewItem?.Name)).NODE_DI_IDX);
					UpdateMainView();
				}
				catch
				{
					try
					{
						// Second source is the tree view's current selection, read once at the top
						// of the handler.
						if (selectedNode?.Tag.ToString() == "File")
						{
							return;
						}
						new lorrebexFileInputForm(m_directoryNodeCollection.FirstOrDefault((directorynodeObject x) => x.NODE_DI_IDX == int.Parse(selectedNode?.Name)).NODE_DI_IDX);
						UpdateMainView();
					}
					catch
					{
						try
						{
							// Third and fourth sources are the remembered m_selectedListViewItem
							// and m_selectedTreeNode fields, which may be null or stale.
							if (m_selectedListViewItem?.Tag.ToString() == "File")
							{
								return;
							}
							new lorrebexFileInputForm(m_directoryNodeCollection.FirstOrDefault((directorynodeObject x) => x.NODE_DI_IDX == int.Parse(m_selectedListViewItem?.Name)).NODE_DI_IDX);
							UpdateMainView();
						}
						catch
						{
							try
							{
								if (m_selectedTreeNode?.Tag.ToString() == "File")
								{
									return;
								}
								new lorrebexFileInputForm(m_directoryNodeCollection.FirstOrDefault((directorynodeObject x) => x.NODE_DI_IDX == int.Parse(m_selectedTreeNode?.Name)).NODE_DI_IDX);
								UpdateMainView();
							}
							catch
							{
								// Last resort is the folder with index 1. If the collection has
								// none, this throws into the outer catch and is only logged.
								new lorrebexFileInputForm(m_directoryNodeCollection.FirstOrDefault((directorynodeObject x) => x.NODE_DI_IDX == 1).NODE_DI_IDX);
								UpdateMainView();
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				Program.g_lorreBexLogger.WriteLine("[오류] btn_addFile_Click: " + ex.Message + ex.StackTrace);
			}
		}

		/// <summary>
		/// Opens the folder dialog with the index and level of the parent folder, found through a
		/// fallback chain like the one in btn_addFile_Click. Unlike that handler, it uses the
		/// existing m_directoryNodeCollection without rebuilding it.
		/// </summary>
		private void btn_addFolder_Click(object sender, EventArgs e)
		{
			TreeNode selectedNode = null;
			int num = 0;
			int num2 = 0;
			new directorynodeObject();
			try
			{
				try
				{
					// The indexer only checks that a list item is selected (it throws otherwise).
					// The lookup on the next line uses m_selectedTreeNode.
					_ = lv_fileList.SelectedItems[0];
					directorynodeObject directorynodeObject = m_directoryNodeCollection.FirstOrDefault((directorynodeObject x) => x.NODE_DI_IDX == int.Parse(m_selectedTreeNode.Name));
					num = directorynodeObject.NODE_DI_IDX;
					num2 = directorynodeObject.NODE_DI_LEVEL;
					// The dialog gets both the parent's NODE_DI_IDX and its NODE_DI_LEVEL, from
					// which it can place the new folder one level down.
					using (lorreBexFolderInputForm lorreBexFolderInputForm2 = new lorreBexFolderInputForm(num, num2))
					{
						lorreBexFolderInputForm2.Owner = this;
						lorreBexFolderInputForm2.ShowDialog();
					}
				}
				catch
				{
					try
					{
						selectedNode = ltv_dirViewer.SelectedNode;
						directorynodeObject directorynodeObject2 = m_directoryNodeCollection.FirstOrDefault((directorynodeObject x) => x.NODE_DI_IDX == int.Parse(selectedNode.Name));
						num = directorynodeObject2.NODE_DI_IDX;
						num2 = directorynodeObject2.NODE_DI_LEVEL;
						// This inner try keeps a failure of the dialog itself on this branch from
						// falling into the later fallbacks. It is only logged.
						try
						{
							using (lorreBexFolderInputForm lorreBexFolderInputForm3 = new lorreBexFolderInputForm(num, num2))
							{
								lorreBexFolderInputForm3.Owner = this;
								lorreBexFolderInputForm3.ShowDialog();
							}
						}
						catch (Exception ex2)
						{
							Program.g_lorreBexLogger.WriteLine("folderInputform 터짐" + ex2.Message + ex2.StackTrace);
						}
					}
					catch
					{
						try
						{
							// Reached when the tree view has no usable selection: next come the
							// remembered tree node, then the remembered list item, then the folder
							// with index 1.
							directorynodeObject directorynodeObject3 = m_directoryNodeCollection.FirstOrDefault((directorynodeObject x) => x.NODE_DI_IDX == int.Parse(m_selectedTreeNode.Name));
							num = directorynodeObject3.NODE_DI_IDX;
							num2 = directorynodeObject3.NODE_DI_LEVEL;
							using (lorreBexFolderInputForm lorreBexFolderInputForm4 = new lorreBexFolderInputForm(num, num2))
							{
								lorreBexFolderInputForm4.Owner = this;
								lorreBexFolderInputForm4.ShowDialog();
							}
						}
						catch
						{
							try
							{
								directorynodeObject directorynodeObject4 = m_directoryNodeCollection.FirstOrDefault((directorynodeObject x) => x.NODE_DI_IDX == int.Parse(m_selectedListViewItem.Name));
								num = directorynodeObject4.NODE_DI_IDX;
								num2 = directorynodeObject4.NODE_DI_LEVEL;
								using (lorreBexFolderInputForm lorreBexFolderInputForm5 = new lorreBexFolderInputForm(num, num2))
								{
									lorreBexFolderInputForm5.Owner = this;
									lorreBexFolderInputForm5.ShowDialog();
								}
							}
							catch
							{
								directorynodeObject directorynodeObject5 = m_directoryNodeCollection.FirstOrDefault((directorynodeObject x) => x.NODE_DI_IDX == 1);
								num = directorynodeObject5.NODE_DI_IDX;
								num2 = directorynodeObject5.NODE_DI_LEVEL;
								using (lorreBexFolderInputForm lorreBexFolderInputForm6 = new lorreBexFolderInputForm(num, num2))
								{
									lorreBexFolderInputForm6.Owner = this;
									lorreBexFolderInputForm6.ShowDialog();
								}
							}
						}
					}
				}
			}
			catch (Exception ex3)
			{
				Program.g_lorreBexLogger.WriteLine("폴더 등록 실패: " + ex3.Message + ex3.StackTrace);
			}
			// Sits outside the try, so the view refreshes even when every fallback failed and the
			// error was logged.
			UpdateMainView();
		}

		/// <summary>
		/// Recalls a distributed file after confirming that the current user is the only recorded
		/// holder. It then opens the return dialog with the file name code and display text.
		/// </summary>
		private void btn_returnFile_Click(object sender, EventArgs e)
		{
			string m_fileNameCode = string.Empty;
			string fileName = string.Empty;
			string text = string.Empty;
			try
			{
				if (lv_fileList.SelectedItems.Count == 0)
				{
					MessageBox.Show("선택한 파일이 없습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}
				ListViewItem listViewItem = lv_fileList.SelectedItems[0];
				text = listViewItem.Tag.ToString();
				fileName = listViewItem.Text;
				if (listViewItem.Tag == null)
				{
					return;
				}
				// Folders are told apart from files by the Tag text, not by IS_DIRECTORY.
				if (text.Equals("Folder"))
				{
					MessageBox.Show("잘못된 항목을 선택했습니다.");
					return;
				}
				// A null lookup result throws here and ends in the catch below.
				m_fileNameCode = m_directoryFileNodeCollection.FirstOrDefault((directorynodeObject x) => x.NODE_FI_IDX == int.Parse(listViewItem.Name)).NODE_FI_FILENAMECODE;
				// Refuses if any matching record names another holder. With records [A, B] and
				// current user A, B differs, so recall is refused. With no matching record, Any is
				// false and the recall goes ahead.
				if (Program.g_quadaLioControllTool.getRaihStructList().Where((blockRaiStruct_str raih) => raih.dataNameCode == m_fileNameCode).Select((blockRaiStruct_str raih) => raih.copyrightInfo)
					.Any((string copyright) => copyright != Program.g_appPropertyData))
				{
					MessageBox.Show("해당 파일을 회수할 수 없습니다. 파일에 대한 저작권자가 아니라서 회수가 불가능합니다.", "링크라이", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
					return;
				}
				using (lorreBexFileReturnForm lorreBexFileReturnForm2 = new lorreBexFileReturnForm(m_fileNameCode, fileName))
				{
					lorreBexFileReturnForm2.Owner = this;
					lorreBexFileReturnForm2.ShowDialog();
				}
				// Runs after the modal dialog closes, so the list reflects what the dialog
				// changed.
				UpdateMainView();
			}
			catch (Exception ex)
			{
				Program.g_lorreBexLogger.WriteLine("[오류] btn_delDistFile_Click(배포파일회수): " + ex.Message + ex.StackTrace);
			}
		}

		/// <summary>
		/// Asks the file's holder for permission to take the file out, unless the current user
		/// already holds it.
		/// </summary>
		private void btn_exportFile_Click(object sender, EventArgs e)
		{
			try
			{
				string text = string.Empty;
				if (lv_fileList.SelectedItems.Count == 0)
				{
					MessageBox.Show("선택한 파일이 없습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}
				ListViewItem listViewItem = lv_fileList.SelectedItems[0];
				// The file lookup runs before the Tag null check. A missing file makes the
				// NODE_FI_FILENAMECODE read throw, and the error is logged.
				directorynodeObject directorynodeObject = m_directoryFileNodeCollection.FirstOrDefault((directorynodeObject x) => x.NODE_FI_IDX == int.Parse(listViewItem.Name));
				string selectFile = directorynodeObject.NODE_FI_FILENAMECODE;
				directorynodeObject.NODE_FI_IDX.ToString();
				_ = listViewItem.Text;
				if (listViewItem.Tag == null)
				{
					return;
				}
				// Unlike the recall handlers, this one rejects folders through the node's
				// IS_DIRECTORY flag.
				if (directorynodeObject.IS_DIRECTORY)
				{
					MessageBox.Show("잘못된 항목을 선택했습니다.");
					return;
				}
				// This looks up the holder by raih.dataNameCode compared with the file name code and
				// keeps the first match. If the current user is the holder, the handler returns
				// without a prompt. Otherwise a request goes to that holder, and text is null when
				// no record matched.
				text = Program.g_quadaLioControllTool.getRaihStructList().Where((blockRaiStruct_str raih) => raih.dataNameCode == selectFile).Select((blockRaiStruct_str raih) => raih.copyrightInfo).FirstOrDefault();
				if (text == Program.g_appPropertyData)
				{
					return;
				}
				MessageBox.Show("저작권자에게 파일 반출을 요청하였습니다.");
				// Passes the selected list item and the holder string to the export form. The
				// holder is null when no record matched.
				new lorrebexFileOutForm(listViewItem, text);
			}
			catch (Exception ex)
			{
				Program.g_lorreBexLogger.WriteLine("[오류] btn_exportFile_Click(파일 반출): " + ex.Message + ex.StackTrace);
			}
		}

		private void btn_approval_Click(object sender, EventArgs e)
		{
			try
			{
				using (lorreBexApprovalListForm lorreBexApprovalListForm2 = new lorreBexApprovalListForm())
				{
					lorreBexApprovalListForm2.Owner = this;
					lorreBexApprovalListForm2.ShowDialog();
				}
			}
			catch (Exception ex)
			{
				Program.g_lorreBexLogger.WriteLine("[오류] btn_approval_Click(전자결제): " + ex.Message + ex.StackTrace);
			}
		}

		/// <summary>
		/// Deletes a file after a Yes/No confirmation, with no holder check.
		/// </summary>
		private void btn_delFile_Click(object sender, EventArgs e)
		{
			try
			{
				if (lv_fileList.SelectedItems.Count == 0)
				{
					MessageBox.Show("선택한 파일이 없습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}
				// Stored in the shared field, which btn_addFile_Click and btn_addFolder_Click also
				// use as a fallback source.
				m_selectedListViewItem = lv_fileList.SelectedItems[0];
				directorynodeObject directorynodeObject = new directorynodeObject();
				if (m_selectedListViewItem.Tag.ToString() == "Folder")
				{
					directorynodeObject = m_directoryNodeCollection.FirstOrDefault((directorynodeObject x) => x.NODE_DI_IDX == int.Parse(m_selectedListViewItem.Name));
					MessageBox.Show("파일이 아닙니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}
				// For a Tag that is neither "Folder" nor "File", the object stays the blank one
				// created above, and the prompt shows its NODE_NAME.
				if (m_selectedListViewItem.Tag.ToString() == "File")
				{
					directorynodeObject = m_directoryFileNodeCollection.FirstOrDefault((directorynodeObject x) => x.NODE_FI_IDX == int.Parse(m_selectedListViewItem.Name));
				}
				DialogResult dialogResult = MessageBox.Show(directorynodeObject.NODE_NAME + " 파일 삭제를 하시겠습니까?", "파일 삭제", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if (dialogResult == DialogResult.Yes)
				{
					Program.g_lorreBexLogger.WriteLine(directorynodeObject.NODE_NAME + "파일 삭제를 하였습니다.");
					// The delete form receives the whole node object, not just its name code.
					new lorrebexVHDFileDeleteForm(directorynodeObject);
					// Cleared so the add handlers' fallbacks stop pointing at the deleted item.
					m_selectedListViewItem = null;
				}
				else if (dialogResult == DialogResult.No)
				{
					Program.g_lorreBexLogger.WriteLine(directorynodeObject.NODE_NAME + "파일 삭제를 취소 하였습니다.");
				}
			}
			catch (Exception ex)
			{
				Program.g_lorreBexLogger.WriteLine("[오류] btn_delFile_Click(파일 삭제): " + ex.Message + ex.StackTrace);
			}
		}

		private void btn_connectProc_Click(object sender, EventArgs e)
		{
			try
			{
				using (lorrebexConnectionProgramForm lorrebexConnectionProgramForm2 = new lorrebexConnectionProgramForm())
				{
					lorrebexConnectionProgramForm2.Owner = this;
					lorrebexConnectionProgramForm2.ShowDialog();
				}
			}
			catch (Exception ex)
			{
				Program.g_lorreBexLogger.WriteLine("[오류] btn_connectProc_Click(연결프로그램관리): " + ex.Message + ex.StackTrace);
			}
		}

		private void btn_delFolder_Click(object sender, EventArgs e)
		{
			MessageBox.Show("이 기능의 개발은 아직 진행 중이며 아직 완료되지 않았습니다.");
		}

		/// <summary>
		/// Recalls every distributed copy of the selected file. It uses the same any-record holder
		/// check as btn_returnFile_Click but passes only the file name code on.
		/// </summary>
		private void btn_returnAllFile_Click(object sender, EventArgs e)
		{
			string m_fileNameCode = string.Empty;
			string fileName = string.Empty;
			try
			{
				if (lv_fileList.SelectedItems.Count == 0)
				{
					MessageBox.Show("선택한 파일이 없습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}
				ListViewItem listViewItem = lv_fileList.SelectedItems[0];
				// Here fileName holds the Tag text ("File" or "Folder"), not the item's display
				// text.
				fileName = listViewItem.Tag.ToString();
				if (listViewItem.Tag == null)
				{
					return;
				}
				if (fileName.Equals("Folder"))
				{
					MessageBox.Show("잘못된 항목을 선택했습니다.");
					return;
				}
				m_fileNameCode = m_directoryFileNodeCollection.FirstOrDefault((directorynodeObject x) => x.NODE_FI_IDX == int.Parse(listViewItem.Name)).NODE_FI_FILENAMECODE;
				if (Program.g_quadaLioControllTool.getRaihStructList().Where((blockRaiStruct_str raih) => raih.dataNameCode == m_fileNameCode).Select((blockRaiStruct_str raih) => raih.copyrightInfo)
					.Any((string copyright) => copyright != Program.g_appPropertyData))
				{
					MessageBox.Show("해당 파일을 회수할 수 없습니다. 파일에 대한 저작권자가 아니라서 회수가 불가능합니다.", "링크라이", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
					return;
				}
				// No UpdateMainView follows, unlike the single-file recall.
				new lorrebexAllFileReturnForm(m_fileNameCode);
			}
			catch (Exception ex)
			{
				Program.g_lorreBexLogger.WriteLine("[오류] btn_returnAllFile_Click(모든배포파일회수): " + ex.Message + ex.StackTrace);
			}
		}

		/// <summary>
		/// Adds a level-1 folder under folder 1 with the given name. If the name is already taken
		/// there, it asks the user whether to insert it under a new name.
		/// </summary>
		public void recallFolderCreate(string fileName)
		{
			new List<tbSqlStruct>();
			string text = string.Empty;
			try
			{
				text = fileName;
				tbSqlStruct tbSqlStruct2 = new tbSqlStruct();
				// The duplicate check looks for a folder with this name whose DI_SUPER_IDX is 1.
				// An empty result means the name is free.
				tbSqlStruct2.queryType = "selectDupTB_DIRECTORY";
				tbSqlStruct2.DI_DIRNAME = text;
				tbSqlStruct2.DI_SUPER_IDX = 1L;
				tbSqlStruct2.searchOption = 1;
				if (new sqlTool().sendQuery(tbSqlStruct2, "").Count == 0)
				{
					tbSqlStruct2 = new tbSqlStruct();
					tbSqlStruct2.queryType = "insertTB_DIRECTORY";
					tbSqlStruct2.DI_SUPER_IDX = 1L;
					tbSqlStruct2.DI_ROOT_IDX = 1L;
					tbSqlStruct2.DI_DIRNAME = text;
					// Parent and root are both 1 and the level is 1, which puts the folder
					// directly under the top folder.
					tbSqlStruct2.DI_LEVEL = 1L;
					new sqlTool().sendQuery(tbSqlStruct2, "");
				}
				else if (MessageBox.Show("대상 위치에 이름이 동일한 회수 폴더가 이미 있습니다. 이름 변경 후 추가하시겠습니까?", "링크라이", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					// The rename dialog is told the clashing name and the parent index 1, where
					// the name must fit.
					using (lorreBexDuplicateChangeNameForm lorreBexDuplicateChangeNameForm2 = new lorreBexDuplicateChangeNameForm(text, 1L))
					{
						// Cancel or close inserts nothing. Only OK inserts, using ChangedName from
						// the dialog.
						if (lorreBexDuplicateChangeNameForm2.ShowDialog() == DialogResult.OK)
						{
							string changedName = lorreBexDuplicateChangeNameForm2.ChangedName;
							tbSqlStruct2 = new tbSqlStruct();
							tbSqlStruct2.queryType = "insertTB_DIRECTORY";
							tbSqlStruct2.DI_SUPER_IDX = 1L;
							tbSqlStruct2.DI_ROOT_IDX = 1L;
							tbSqlStruct2.DI_DIRNAME = changedName;
							tbSqlStruct2.DI_LEVEL = 1L;
							new sqlTool().sendQuery(tbSqlStruct2, "");
						}
					}
				}
			}
			catch (Exception ex)
			{
				Program.g_lorreBexLogger.WriteLine("[오류] recallFolderCreate(회수폴더생성): " + ex.Message + ex.StackTrace);
			}
		}

		/// <summary>
		/// Removes a distributed file after confirming that the current user is the only recorded
		/// holder. It uses the same any-record check as the recall handler, then opens the delete
		/// dialog and refreshes the view.
		/// </summary>
		private void btn_delDistFile_Click(object sender, EventArgs e)
		{
			string m_fileNameCode = string.Empty;
			string fileName = string.Empty;
			string text = string.Empty;
			try
			{
				if (lv_fileList.SelectedItems.Count == 0)
				{
					MessageBox.Show("선택한 파일이 없습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}
				ListViewItem listViewItem = lv_fileList.SelectedItems[0];
				text = listViewItem.Tag.ToString();
				fileName = listViewItem.Text;
				if (listViewItem.Tag == null)
				{
					return;
				}
				if (text.Equals("Folder"))
				{
					MessageBox.Show("잘못된 항목을 선택했습니다.");
					return;
				}
				m_fileNameCode = m_directoryFileNodeCollection.FirstOrDefault((directorynodeObject x) => x.NODE_FI_IDX == int.Parse(listViewItem.Name)).NODE_FI_FILENAMECODE;
				// Records [A, B] with current user A refuse the delete because B differs. No
				// matching record lets it go ahead.
				if (Program.g_quadaLioControllTool.getRaihStructList().Where((blockRaiStruct_str raih) => raih.dataNameCode == m_fileNameCode).Select((blockRaiStruct_str raih) => raih.copyrightInfo)
					.Any((string copyright) => copyright != Program.g_appPropertyData))
				{
					MessageBox.Show("해당 파일을 삭제할 수 없습니다. 파일에 대한 저작권자가 아니라서 삭제가 불가능합니다.", "링크라이", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
					return;
				}
				using (lorreBexFileDeleteForm lorreBexFileDeleteForm2 = new lorreBexFileDeleteForm(m_fileNameCode, fileName))
				{
					lorreBexFileDeleteForm2.Owner = this;
					lorreBexFileDeleteForm2.ShowDialog();
				}
				UpdateMainView();
			}
			catch (Exception ex)
			{
				Program.g_lorreBexLogger.WriteLine("[오류] btn_delDistFile_Click(배포파일제거): " + ex.Message + ex.StackTrace);
			}
		}

		/// <summary>
		/// Removes all distributed copies by writing a history entry and uploading the ledger,
		/// without opening a dialog.
		/// </summary>
		private void btn_delAllDistFile_Click(object sender, EventArgs e)
		{
			string m_fileNameCode = string.Empty;
			string fileName = string.Empty;
			try
			{
				if (lv_fileList.SelectedItems.Count == 0)
				{
					MessageBox.Show("선택한 파일이 없습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}
				ListViewItem listViewItem = lv_fileList.SelectedItems[0];
				fileName = listViewItem.Tag.ToString();
				if (listViewItem.Tag == null)
				{
					return;
				}
				if (fileName.Equals("Folder"))
				{
					MessageBox.Show("잘못된 항목을 선택했습니다.");
					return;
				}
				m_fileNameCode = m_directoryFileNodeCollection.FirstOrDefault((directorynodeObject x) => x.NODE_FI_IDX == int.Parse(listViewItem.Name)).NODE_FI_FILENAMECODE;
				// This check matches raih.dataNameCode against the file name code and takes only the
				// first record. The recall and delete handlers also match on dataNameCode but check
				// every record. With no matching record, text is null and the delete is refused.
				string text = Program.g_quadaLioControllTool.getRaihStructList().Where((blockRaiStruct_str raih) => raih.dataNameCode == m_fileNameCode).Select((blockRaiStruct_str raih) => raih.copyrightInfo)
					.FirstOrDefault();
				// Only the first record counts. With records [A, B] and current user A, this
				// passes, where the any-record check in btn_delDistFile_Click would refuse.
				if (text != Program.g_appPropertyData)
				{
					MessageBox.Show("해당 파일을 삭제할 수 없습니다. 파일에 대한 저작권자가 아니라서 삭제가 불가능합니다.", "링크라이", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
					return;
				}
				// to_from gets text, which at this point equals g_appPropertyData. td_filenamecode
				// ties the entry to the file.
				transBlockStruct transBlockStruct2 = new transBlockStruct();
				transBlockStruct2.td_filenamecode = m_fileNameCode;
				transBlockStruct2.to_code = "u09";
				transBlockStruct2.to_from = text;
				transBlockStruct transBlockData = transBlockStruct2;
				// updateBlockHistory fills serviceData, which is then sent with the
				// lastLedgerUpload signal. The send must come after the update because it uploads
				// that output.
				Program.g_quadaLioControllTool.updateBlockHistory(transBlockData, out JObject serviceData);
				Program.g_asyncSendClient.Send(loServSignal.lastLedgerUpload, serviceData);
				UpdateMainView();
			}
			catch (Exception ex)
			{
				Program.g_lorreBexLogger.WriteLine("[오류] btn_delAllDistFile_Click(모든배포파일제거): " + ex.Message + ex.StackTrace);
			}
		}

		private void btn_printWatermark_Click(object sender, EventArgs e)
		{
			// The button passes a fixed argument of 0 to SL_WaterMarkSetting.
			SL_WaterMarkSetting(0);
		}
	}
}
