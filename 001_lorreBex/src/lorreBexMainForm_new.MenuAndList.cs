  /*
   * Handles the main form's help toggles, search box, file list clicks and drags, the local PC
   * list, and the account registration dialogs. Each help button swaps a list control for a
   * WebBrowser that loads a local HTML page under the startup folder's web\installinfo\html tree,
   * and falls back to the list when the page file is missing. Search and list clicks read and
   * write state shared with the rest of the form: m_selectedListViewItem, m_selectedTreeNode, two
   * node collections keyed separately by folder index and file index, and m_curPath for the local
   * PC view. Most handlers wrap their work in unEnabledUI and EnabledUI and log exceptions through
   * Program.g_lorreBexLogger instead of letting them escape.
   */
  using Microsoft.Win32;
  using System;
  using System.Diagnostics;
  using System.IO;
  using System.Linq;
  using System.Management;
  using System.Windows.Forms;
  using System.Windows.Forms.VisualStyles;
  using System.Xml.XPath;
  using lorreBex.buttonAction;
  using lorreBex.dataStruct;
  using lorreBex.tool;
  using lorreBex.userControls;
  using Newtonsoft.Json;

  namespace lorreBex
  {
      public partial class lorreBexMainForm_new : Form
      {

          ////////////////////////////////////////////////
          ////////////////// 메뉴 이벤트 처리 //////////////// 
          ////////////////////////////////////////////////
          #region      메뉴   


          /// <summary>
          /// 파일목록탭 : ListView,WebBrowser
          /// </summary>
          private void btn_explanFileList_Click(object sender, EventArgs e)
          {
              // The branch is picked by the first visible control, checked in this order:
              // lv_fileList, lv_myPCdirectory, lv_sendFile, lv_receiveFile and ltv_Trace. When
              // none of these is visible, the final branch closes whichever help browser is open.
              // Because the order is fixed, a list checked earlier wins if two are visible at
              // once.
              try
              {
                  unEnabledUI();
                  // For the file list, the browser fills the panel and btn_nextPage appears.
                  // Unlike the other three lists, this branch does not set btn_fileListWebClose.
                  if (lv_fileList.Visible)
                  {
                      //탐색기 설명
                      lv_fileList.Visible = false;
                      wb_fileList.Visible = true;
                      wb_fileList.Dock = DockStyle.Fill;
                      btn_nextPage.Visible = true;


                      // The page path is the startup folder plus a fixed relative path. For
                      // example, a startup folder of C:\App gives
                      // C:\App\web\installinfo\html\filelist\fileSend.html.
                      string htmlListPath = System.Windows.Forms.Application.StartupPath + "\\web\\installinfo\\html\\filelist\\fileSend.html";
                      try
                      {
                          // When the page file is missing, every visibility change made above is
                          // undone so the list stays in view, and the miss is logged.
                          if (File.Exists(htmlListPath))
                          {
                              // An absolute local path passed to Uri becomes a file URI, so the
                              // browser loads the page straight from disk.
                              wb_fileList.Navigate(new Uri(htmlListPath));
                          }
                          else
                          {
                              lv_fileList.Visible = true;
                              wb_fileList.Visible = false;
                              btn_fileListWebClose.Visible = false;
                              btn_nextPage.Visible = false;
                              Program.g_lorreBexLogger.WriteLine("fileList HTML 파일을 찾을 수 없습니다.");
                          }
                      }
                      catch (Exception ex)
                      {
                          Program.g_lorreBexLogger.WriteLine("[btn_explanFileList_Click]: " + ex.Message + ex.StackTrace);
                      }
                  }
                  else if (lv_myPCdirectory.Visible)
                  {
                      // The local PC directory view has no help page. The close button is hidden
                      // and the handler returns early after re-enabling the UI.
                      btn_fileListWebClose.Visible = false;
                      EnabledUI();
                      return;
                  }
                  else if (lv_sendFile.Visible)
                  {
                      // Sent files use the same pattern: hide the list, dock its browser to fill,
                      // show btn_fileListWebClose, then load sendfileList.html or roll back.
                      lv_sendFile.Visible = false;
                      wb_sendFileList.Visible = true;
                      wb_sendFileList.Dock = DockStyle.Fill;
                      btn_fileListWebClose.Visible = true;

                      string htmlListPath = System.Windows.Forms.Application.StartupPath + "\\web\\installinfo\\html\\sendfile\\sendfileList.html";
                      try
                      {
                          if (File.Exists(htmlListPath))
                          {
                              wb_sendFileList.Navigate(new Uri(htmlListPath));
                          }
                          else
                          {
                              lv_sendFile.Visible = true;
                              wb_sendFileList.Visible = false;
                              btn_fileListWebClose.Visible = false;
                              Program.g_lorreBexLogger.WriteLine("sendfile HTML 파일을 찾을 수 없습니다.");
                          }
                      }
                      catch (Exception ex)
                      {
                          Program.g_lorreBexLogger.WriteLine("[btn_explanFileList_Click]: " + ex.Message + ex.StackTrace);
                      }
                  }
                  else if (lv_receiveFile.Visible)
                  {
                      // Received files follow the same pattern with receivefileList.html and
                      // wb_receiveFileList.
                      lv_receiveFile.Visible = false;
                      wb_receiveFileList.Visible = true;
                      wb_receiveFileList.Dock = DockStyle.Fill;
                      btn_fileListWebClose.Visible = true;

                      string htmlListPath = System.Windows.Forms.Application.StartupPath + "\\web\\installinfo\\html\\receivefile\\receivefileList.html";
                      try
                      {
                          if (File.Exists(htmlListPath))
                          {
                              wb_receiveFileList.Navigate(new Uri(htmlListPath));
                          }
                          else
                          {
                              lv_receiveFile.Visible = true;
                              wb_receiveFileList.Visible = false;
                              btn_fileListWebClose.Visible = false;
                              Program.g_lorreBexLogger.WriteLine("sendfile HTML 파일을 찾을 수 없습니다.");
                          }
                      }
                      catch (Exception ex)
                      {
                          Program.g_lorreBexLogger.WriteLine("[btn_explanFileList_Click]: " + ex.Message + ex.StackTrace);
                      }
                  }
                  else if (ltv_Trace.Visible)
                  {
                      // The trace list follows the same pattern with tracefileuser.html and
                      // wb_traceUserList.
                      ltv_Trace.Visible = false;
                      wb_traceUserList.Visible = true;
                      wb_traceUserList.Dock = DockStyle.Fill;
                      btn_fileListWebClose.Visible = true;

                      string htmlListPath = System.Windows.Forms.Application.StartupPath + "\\web\\installinfo\\html\\crtracelist\\tracefileuser.html";
                      try
                      {
                          if (File.Exists(htmlListPath))
                          {
                              wb_traceUserList.Navigate(new Uri(htmlListPath));
                          }
                          else
                          {
                              ltv_Trace.Visible = true;
                              wb_traceUserList.Visible = false;
                              btn_fileListWebClose.Visible = false;
                              Program.g_lorreBexLogger.WriteLine("sendfile HTML 파일을 찾을 수 없습니다.");
                          }
                      }
                      catch (Exception ex)
                      {
                          Program.g_lorreBexLogger.WriteLine("[btn_explanFileList_Click]: " + ex.Message + ex.StackTrace);
                      }
                  }
                  else
                  {
                      // This branch is reached when none of the five lists is visible, and it
                      // restores the list that matches the open browser. When wb_fileList is the
                      // visible one, nothing changes here, so this click leaves the file list help
                      // on screen.
                      if (!wb_fileList.Visible)
                      {
                          if (wb_sendFileList.Visible)
                          {
                              wb_sendFileList.Visible = false;
                              btn_fileListWebClose.Visible = false;
                              lv_sendFile.Visible = true;
                          }
                          else if (wb_receiveFileList.Visible)
                          {
                              wb_receiveFileList.Visible = false;
                              btn_fileListWebClose.Visible = false;
                              lv_receiveFile.Visible = true;
                          }
                          else if (wb_traceUserList.Visible)
                          {
                              wb_traceUserList.Visible = false;
                              btn_fileListWebClose.Visible = false;
                              ltv_Trace.Visible = true;
                          }
                      }
                  }

                  EnabledUI();
              }
              catch (Exception ex)
              {
                  Program.g_lorreBexLogger.WriteLine("[btn_explanDirList_Click]: " + ex.Message + ex.StackTrace);
              }
          }

          /// <summary>
          /// 주소록탭 : TreeView,WebBrowser
          /// </summary>
          private void btn_explanAddress_Click(object sender, EventArgs e)
          {
              // This is the same toggle as the file list help, applied to the address tree. A
              // click shows the help page when ltv_address is visible, and otherwise returns to
              // the tree.
              try
              {
                  // The path is built from the startup folder the same way. For example, C:\App
                  // gives C:\App\web\installinfo\html\address\address.html.
                  string htmlListPath = System.Windows.Forms.Application.StartupPath + "\\web\\installinfo\\html\\address\\address.html";

                  unEnabledUI();
                  if (ltv_address.Visible)
                  {//탐색기 설명
                      ltv_address.Visible = false;
                      wb_address.Visible = true;
                      btn_wbaddress_close.Visible = true;
                      try
                      {
                          if (File.Exists(htmlListPath))
                          {
                              ltv_address.Visible = false;
                              wb_address.Visible = true;
                              btn_wbaddress_close.Visible = true;
                              wb_address.Navigate(new Uri(htmlListPath));
                          }
                          else
                          {
                              // Without the page file, the address list comes back and the close
                              // button is hidden, as the file list's help does.
                              ltv_address.Visible = true;
                              wb_address.Visible = false;
                              btn_wbaddress_close.Visible = false;
                              Program.g_lorreBexLogger.WriteLine("address HTML 파일을 찾을 수 없습니다.");
                          }
                      }
                      catch (Exception ex)
                      {
                          Program.g_lorreBexLogger.WriteLine("[btn_explanAddress_Click]: " + ex.Message + ex.StackTrace);
                      }
                  }
                  else
                  {
                      // This closing path is taken whenever the tree is hidden, for any reason. It
                      // ends with the tree shown and both the browser and its close button hidden.
                      wb_address.Visible = false;
                      btn_wbaddress_close.Visible = false;
                      ltv_address.Visible = true;
                  }

                  EnabledUI();
              }
              catch (Exception ex)
              {
                  Program.g_lorreBexLogger.WriteLine("[btn_explanAddress_Click]: " + ex.Message + ex.StackTrace);
              }
          }

          /// <summary>
          /// 즐겨찾기탭: 
          /// </summary>
          private void btn_menuTab_Click(object sender, EventArgs e)
          {
          }

          /// <summary>
          /// 파일 목록 : 파일리스트 간략하게 볼수있는 UI
          /// </summary>
          private void btn_fileListTab_Click(object sender, EventArgs e)
          {
          }

          /// <summary>
          /// 주소록 : 연계대상 주소록 간략하게 볼수있는 UI
          /// </summary>
          private void btn_addressTab_Click(object sender, EventArgs e)
          {
          }

          /// <summary>
          /// 즐겨찾기 : 파일,폴더 즐겨찾기 포함
          /// </summary>
          private void btn_favoriteTab_Click(object sender, EventArgs e)
          {
          }

          #endregion / 메뉴 이벤트 처리/


          ////////////////////////////////////////////////
          //////////////////// 검색창 ///////////////////// 
          ////////////////////////////////////////////////
          #region 검색창  


          private void btn_search_Click(object sender, EventArgs e)
          {
              // unEnabledUI runs before the try, and EnabledUI is called on both the success and
              // the error path. That way the form is re-enabled even if the search throws.
              unEnabledUI();
              try
              {
                  SearchFile();
                  EnabledUI();
              }
              catch (Exception ex)
              {
                  Program.g_lorreBexLogger.WriteLine("[오류]btn_search_Click(검색) " + ex.Message + ex.StackTrace);
                  EnabledUI();
              }
          }

          /// <summary>
          /// 파일 검색 함수
          /// </summary>
          private void SearchFile()
          {
              // Only exactly empty text means no filter, which rebuilds the full view through
              // UpdateMainView. Any other text, including text made only of spaces, is sent as a
              // search.
              string srchString = tb_searchBox.Text;
              try
              {
                  if (srchString == "")
                  {
                      lv_fileList.Enabled = true;
                      UpdateMainView();
                  }
                  else
                  {
                      try
                      {
                          // A new sqlTool and tbSqlStruct are built for each search. queryType is
                          // set to the string searchTB_FILENAMEWhereLike and the raw box text goes
                          // to sendQuery with it. UpdateSearchMainView runs only after sendQuery
                          // returns; if sendQuery throws, the catch logs it and the view is left
                          // as it was.
                          sqlTool sql = new sqlTool();
                          tbSqlStruct tbSqlStu = new tbSqlStruct();
                          tbSqlStu.queryType = "searchTB_FILENAMEWhereLike";

                          sql.sendQuery(tbSqlStu, srchString);
                          lv_fileList.Enabled = true;
                          UpdateSearchMainView();
                      }
                      catch (Exception ex)
                      {
                          Program.g_lorreBexLogger.WriteLine("[오류]btn_newAddress_Click " + ex.Message + ex.StackTrace);
                      }

                  }
              }
              catch (Exception ex)
              {
                  Program.g_lorreBexLogger.WriteLine("[오류]btn_newAddress_Click " + ex.Message + ex.StackTrace);
              }

          }

          #endregion /검색창/

          ////////////////////////////////////////////////
          //////////////// 파일 선택 : 1회클릭 ////////////// 
          ////////////////////////////////////////////////     
          #region   

          private void lv_fileList_MouseClick(object sender, MouseEventArgs e)
          {
              // Only left clicks act; any other button leaves the form untouched.
              if (e.Button == MouseButtons.Left)
              {
                  unEnabledUI();
                  // lv_fileList is enabled right after unEnabledUI, so the list ends up enabled
                  // whatever that call did, while the click is handled.
                  lv_fileList.Enabled = true;
                  try
                  {
                      ListView lView = (ListView)sender;
                      if (lView.SelectedItems.Count > 0)
                      {
                          // The clicked item becomes the form's current selection and
                          // m_selectedTreeNode is cleared. This means the selection the form holds
                          // now comes from the list and not from the tree.
                          m_selectedListViewItem = lView.SelectedItems[0];
                          m_selectedTreeNode = null;

                          directorynodeObject bNodeObject = new directorynodeObject();

                          // Folders do nothing on a single click; the double-click handler opens
                          // them.
                          if (m_selectedListViewItem.Tag.ToString() == "Folder")
                          {
                              EnabledUI();
                              lv_fileList.Focus();
                              return;
                          }
                          else
                          {
                              if (m_selectedListViewItem.Tag.ToString() == "File")
                              {
                                  // File items find their node in m_directoryFileNodeCollection by
                                  // NODE_FI_IDX, parsing the item's Name as an int. For example, a
                                  // Name of "42" matches the node with index 42, while a Name that
                                  // is not a number throws FormatException and ends in the catch.
                                  // An item tagged neither Folder nor File keeps the new, empty
                                  // directorynodeObject.
                                  bNodeObject = m_directoryFileNodeCollection.FirstOrDefault(x => x.NODE_FI_IDX == int.Parse(m_selectedListViewItem.Name));
                              }
                          }

                          // The three info boxes are cleared before any information for the newly
                          // clicked item is shown.
                          tb_transactionInfo.Text = "";
                          tb_blockInfo.Text = "";
                          tb_fileInfo.Text = "";

                          if (m_selectedListViewItem.Tag == null)
                          {
                              tb_transactionInfo.Text = "분산원장 획득 실패";
                              tb_blockInfo.Text = "블록정보 획득 실패";
                              tb_fileInfo.Text = "파일정보 획득 실패";
                              return;
                          }

                          // The click form receives a key made of the node's NODE_FI_FILENAMECODE
                          // and NODE_NAME joined by a colon, plus this form as its second
                          // argument. For example, code "K1" and name "a.txt" give "K1:a.txt".
                          string nodeKeyPath = bNodeObject.NODE_FI_FILENAMECODE;
                          string fileName = bNodeObject.NODE_NAME;

                          lorrebexClickEventForm lr = new lorrebexClickEventForm(nodeKeyPath + ":" + fileName, this);
                          // Focus returns to the list so keyboard navigation continues from the
                          // clicked item.
                          lv_fileList.Focus();
                          EnabledUI();
                      }
                  }
                  catch (Exception ex)
                  {
                      Program.g_lorreBexLogger.WriteLine("lv_fileList_MouseClick: " + ex.Message + ex.StackTrace);
                      EnabledUI();
                  }
              }
          }

          /// <summary>
          /// A double-click opens folders inside the app and runs files through FileRunProc.
          /// Anything other than exactly one selected item is ignored after the UI is re-enabled.
          /// </summary>
          private void lv_fileList_DoubleClick(object sender, EventArgs e)
          {
              unEnabledUI();
              string nodeKeyPath = string.Empty;
              string idx_fileNode = string.Empty;

              int folderIdx = 0;
              string folderName = string.Empty;
              try
              {
                  if (lv_fileList.SelectedItems.Count != 1)
                  {
                      EnabledUI();
                      return;
                  }
                  m_selectedListViewItem = lv_fileList.SelectedItems[0];
                  m_selectedTreeNode = null;

                  // Folders are found in m_directoryNodeCollection by NODE_DI_IDX, which is a
                  // separate collection from the files. So the same numeric Name points to
                  // different nodes depending on whether the Tag is Folder.
                  if (m_selectedListViewItem.Tag.ToString().Equals("Folder"))
                  {
                      directorynodeObject bNodeObject = m_directoryNodeCollection.FirstOrDefault(x => x.NODE_DI_IDX == int.Parse(m_selectedListViewItem.Name));

                      folderIdx = int.Parse(m_selectedListViewItem.Name);
                      folderName = m_selectedListViewItem.Text;

                      // The path bar is updated first with the folder's index and display text.
                      // NavigateFileBrowser then loads the folder's contents using the node's
                      // index.
                      FolderPathListViewer(folderIdx, folderName);//폴더 경로 업데이트
                      NavigateFileBrowser(bNodeObject.NODE_DI_IDX);//폴더 더블클릭 이벤트

                      EnabledUI();
                      return;
                  }
                  else
                  {
                      // Files come from the file collection. FileRunProc receives the item text,
                      // the node's NODE_FI_FILENAMECODE and its index as a string; for example,
                      // NODE_FI_IDX 7 is passed as "7".
                      directorynodeObject bNodeObject = m_directoryFileNodeCollection.FirstOrDefault(x => x.NODE_FI_IDX == int.Parse(m_selectedListViewItem.Name));

                      nodeKeyPath = bNodeObject.NODE_FI_FILENAMECODE;
                      idx_fileNode = (bNodeObject.NODE_FI_IDX).ToString();

                      FileRunProc(m_selectedListViewItem.Text, nodeKeyPath, idx_fileNode);
                      EnabledUI();
                      return;
                  }
              }
              catch (Exception ex)
              {
                  Program.g_lorreBexLogger.WriteLine("[오류]lv_fileList_DoubleClick " + ex.Message + ex.StackTrace);
                  EnabledUI();
              }
          }

          private void lv_myPCdirectory_DoubleClick(object sender, EventArgs e)
          {
              // In the local PC view, files are handed to the system's opener and folders are
              // listed inside the app with ViewDirectoryList, both resolved against m_curPath.
              try
              {
                  // Only a single selection acts; with none or several items selected, the
                  // double-click is ignored.
                  if (lv_myPCdirectory.SelectedItems.Count == 1)
                  {
                      string fileFullPath;
                      // Any item whose Tag text is not File is treated as a folder.
                      if (lv_myPCdirectory.SelectedItems[0].Tag.ToString() == "File")
                      {
                          // The full path is the current folder and the item text joined with the
                          // path separator, for example m_curPath "C:\\Docs" and "a.txt" give
                          // "C:\\Docs\\a.txt" (on Linux the desktop's opener, xdg-open, opens it).
                          fileFullPath = Path.Combine(m_curPath, lv_myPCdirectory.SelectedItems[0].Text);
                          Process.Start(Path.DirectorySeparatorChar == '\\' ? "explorer.exe" : "xdg-open", fileFullPath);
                      }
                      else
                      {
                          // A folder's path is combined the same way, and ViewDirectoryList shows
                          // the contents of that new path.
                          fileFullPath = Path.Combine(m_curPath, lv_myPCdirectory.SelectedItems[0].Text);
                          ViewDirectoryList(fileFullPath);
                      }

                  }
              }
              catch (Exception ex)
              {
                  // Failures, including Process.Start being unable to launch the opener, are
                  // logged and the view stays where it was.
                  Program.g_lorreBexLogger.WriteLine("[오류]lv_myPCdirectory_DoubleClick " + ex.Message + ex.StackTrace);
              }
          }

          /// <summary>
          /// Clicking the panel moves keyboard focus to the search box.
          /// </summary>
          private void Panel1_MouseClick(object sender, MouseEventArgs e)
          {
              tb_searchBox.Focus();
          }

          #endregion /파일 선택 1회클릭/

          ////////////////////////////////////////////////
          //////////////// 프로그램 종료 //////////////// 
          //////////////////////////////////////////////// 
          private void btn_minus_Click(object sender, EventArgs e)
          {
              // Minimizing hides the form instead of changing WindowState. The form object and its
              // state stay alive, so it can be shown again.
              Hide();
          }

          /// <summary>
          /// Closing also only hides the form. The form is neither closed nor disposed, so
          /// FormClosing does not fire here.
          /// </summary>
          private void btn_close_Click(object sender, EventArgs e)
          {
              Hide();
          }


          /// <summary>
          /// 사용자(고객) 계정등록 폼
          /// </summary>
          private void Btn_newUser_Click(object sender, EventArgs e)
          {
              // The customer account form opens modally with this form as Owner. ShowDialog blocks
              // until that form closes, and the using block disposes it before the UI is
              // re-enabled.
              unEnabledUI();
              try
              {
                  using (var lf_nu = new lorrebexInputUserForm())
                  {
                      lf_nu.Owner = this;
                      lf_nu.ShowDialog();
                  }
                  EnabledUI();
              }
              catch (Exception ex)
              {
                  Program.g_lorreBexLogger.WriteLine("[오류] Btn_newUser_Click: " + ex.Message + ex.StackTrace);
                  EnabledUI();
              }

          }

          /// <summary>
          /// 사내 계정 등록 폼
          /// </summary>
          private void btn_newGroup_Click(object sender, EventArgs e)
          {
              // The in-house account form uses the same modal pattern: owned by this form,
              // blocking until it closes, then disposed before EnabledUI.
              unEnabledUI();
              try
              {

                  using (var lf_nu = new lorrebexInputGroupForm())
                  {
                      lf_nu.Owner = this;
                      lf_nu.ShowDialog();
                  }
                  EnabledUI();
              }
              catch (Exception ex)
              {
                  Program.g_lorreBexLogger.WriteLine("[오류] btn_newGroup_Click: " + ex.Message + ex.StackTrace);
                  EnabledUI();
              }

          }

          //////////////////////////////////////////////////
          //////////////// 파일 드래그 이벤트 //////////////// 
          //////////////////////////////////////////////////
          #region 파일 드래그 이벤트   

          private void lv_fileList_ItemDrag(object sender, ItemDragEventArgs e)
          {
              // The dragged item is recorded in m_selectedDragItem and g_selectedDragNode is
              // cleared, so the list item is the only drag source the form holds. The drag data is
              // just the item's text, offered as Copy or Move.
              ListViewItem itemtoDrag = e.Item as ListViewItem;
              int imageIndex = itemtoDrag.ImageIndex;
              m_selectedDragItem = itemtoDrag;
              g_selectedDragNode = null;
              m_selectedDragItem.ImageIndex = imageIndex;
              string textFtoDrag = itemtoDrag.Text;
              DoDragDrop(textFtoDrag, DragDropEffects.Copy | DragDropEffects.Move);
          }

          private void lv_fileList_DragEnter(object sender, DragEventArgs e)
          {
              try
              {
                  // Files dragged in from outside the app, such as from Explorer, are accepted
                  // with every effect.
                  if (e.Data.GetDataPresent(DataFormats.FileDrop))
                  {
                      e.Effect = e.Data.GetDataPresent(DataFormats.FileDrop) ? DragDropEffects.All : DragDropEffects.None;
                      string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
                  }
                  else if (e.Data.GetDataPresent(DataFormats.Text) || e.Data.GetDataPresent(DataFormats.Text))
                  {
                      // Text data, which is what lv_fileList_ItemDrag puts on the drag because
                      // DoDragDrop receives a string, is accepted as a move.
                      e.Effect = DragDropEffects.Move;
                  }
                  else
                  {
                      // Any other data format is refused, so the cursor shows that no drop is
                      // possible.
                      e.Effect = DragDropEffects.None;
                  }
              }
              catch (Exception ex)
              {
                  Program.g_lorreBexLogger.WriteLine("lv_filelist dragEnter실패: " + ex.Message + ex.StackTrace);
              }
          }

          #endregion

      }



  }
