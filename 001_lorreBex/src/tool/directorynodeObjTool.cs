/*
 * Builds the flat list of directorynodeObject nodes for a folder and file tree from database rows.
 * GetDirectoryNodeObjCollection picks a loader by view type. Each loader fills a tbSqlStruct
 * query, sends it through sqlTool.sendQuery, appends the second result set to the first, and hands
 * the merged rows to LorreBexFileDbParser. The parser makes one node per row, except for
 * level-zero folders, which yield a node only when their name matches a fixed root box for the
 * current Program.g_lorreBexEdition. File icons come from getFileExtension, which maps an
 * extension to an image index.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using lorreBex.dataStruct;

namespace lorreBex.tool
{
    /// <summary>
    /// Holds no state; each call makes a new sqlTool and a new query object, so calls do not affect
    /// one another.
    /// </summary>
    internal class directorynodeObjTool
    {
        /// <summary>
        /// Returns the nodes in row order. The Test type, and any value not handled by the switch,
        /// return an empty list. The search view can return null when its query or parsing throws.
        /// searchKeyword is used only by the search view and directorySuperIdx only by the select
        /// view.
        /// </summary>
        public List<directorynodeObject> GetDirectoryNodeObjCollection(directoryNodeViewType _nType,
            string searchKeyword = "", int directorySuperIdx = 0)
        {
            var result = new List<directorynodeObject>();
            switch (_nType)
            {
                case directoryNodeViewType.Folder:
                    result = InitFolderView();
                    break;

                case directoryNodeViewType.FileAndFolder:
                    result = InitFIleAndFolderView();
                    break;
                case directoryNodeViewType.SelectFileAndFolder:
                    result = InitSelectFIleAndFolderView(directorySuperIdx);
                    break;
                case directoryNodeViewType.SearchFileAndFolder:
                    result = InitFIleAndFolderSearchView(searchKeyword);
                    break;

                case directoryNodeViewType.Test:
                    break;
            }

            return result;
        }

        /// <summary>
        /// Turns raw directory and file rows into tree nodes in the same order as the input. Rows
        /// that are level-zero folders with a name not in the fixed set for the edition are
        /// dropped, so the output can be shorter than the input.
        /// </summary>
        private List<directorynodeObject> LorreBexFileDbParser(List<tbSqlStruct> _sqlObjectLst)
        {
            var isDirectory = false;
            var File_Filename = string.Empty;
            var File_Filename_view = string.Empty;
            var File_Filecode = string.Empty;
            var Directory_Name = string.Empty;
            var File_Filename_merge = string.Empty;
            var TAG = string.Empty;

            var iconIdx = 0;
            var nodeLevel = 0;
            var NODE_DI_SUPER_IDX = 0;
            var NODE_FI_FI_DI_IDX = 0;
            var NODE_DI_SUPER_IDX_ORG = 0;
            var NODE_DI_IDX = 0;
            var NODE_FI_DI_IDX_ORG = 0;
            var NODE_FI_IDX = 0;
            var NODE_DI_ROOT_IDX = 0;


            var result = new List<directorynodeObject>(_sqlObjectLst.Count);
            foreach (var _sqlObj in _sqlObjectLst)
            {
                // A row counts as a folder only when DI_IDX is positive; file rows are expected to
                // carry a DI_IDX of zero or less.
                isDirectory = _sqlObj.DI_IDX > 0;
                // The ids, level and icon are reset for each row so that a row's node does not
                // carry ids from the row before it.
                File_Filename = string.Empty;
                Directory_Name = string.Empty;
                File_Filename_merge = string.Empty;
                iconIdx = 0;
                nodeLevel = 0;
                NODE_DI_SUPER_IDX = 0;
                NODE_FI_DI_IDX_ORG = 0;
                NODE_DI_SUPER_IDX_ORG = 0;
                NODE_DI_IDX = 0;
                NODE_FI_IDX = 0;
                NODE_FI_FI_DI_IDX = 0;
                NODE_DI_ROOT_IDX = 0;

                // Level-zero folders become fixed root boxes. Each box's fields are copied from
                // the current row.
                if (isDirectory && _sqlObj.DI_LEVEL == 0)
                {
                    var tfTagObj = new directoryFileTagObj();
                    tfTagObj.nodeType = directoryNodeType.Drive;
                    // In the CDIN and CDOUT editions only two root boxes are kept, tagged
                    // ReceiveFile and SendFile, both drawn with image 1.
                    if (Program.g_lorreBexEdition == "CDIN" || Program.g_lorreBexEdition == "CDOUT")
                    {
                        if (_sqlObj.DI_DIRNAME == "받은파일함")
                            result.Add(new directorynodeObject
                            {
                                NODE_DI_DIRNAME = _sqlObj.DI_DIRNAME,
                                NODE_DI_IDX = (int)_sqlObj.DI_IDX,
                                NODE_NAME = _sqlObj.DI_DIRNAME,
                                NODE_TAG = "ReceiveFile",
                                NODE_DI_SUPER_IDX = (int)_sqlObj.DI_SUPER_IDX,
                                NODE_DI_ROOT_IDX = (int)_sqlObj.DI_ROOT_IDX,
                                NODE_DI_LEVEL = (int)_sqlObj.DI_LEVEL,
                                NODE_TEXT = _sqlObj.DI_DIRNAME,
                                NODE_IMGIDX = 1,
                                IS_DIRECTORY = true
                            });
                        if (_sqlObj.DI_DIRNAME == "보낼파일함")
                            result.Add(new directorynodeObject
                            {
                                NODE_DI_DIRNAME = _sqlObj.DI_DIRNAME,
                                NODE_DI_IDX = (int)_sqlObj.DI_IDX,
                                NODE_NAME = _sqlObj.DI_DIRNAME,
                                NODE_TAG = "SendFile",
                                NODE_DI_SUPER_IDX = (int)_sqlObj.DI_SUPER_IDX,
                                NODE_DI_ROOT_IDX = (int)_sqlObj.DI_ROOT_IDX,
                                NODE_DI_LEVEL = (int)_sqlObj.DI_LEVEL,
                                NODE_TEXT = _sqlObj.DI_DIRNAME,
                                NODE_IMGIDX = 1,
                                IS_DIRECTORY = true
                            });
                    }else
                    {
                        // The drive root is the folder whose name equals Program.g_vhdName.
                        if (_sqlObj.DI_DIRNAME == Program.g_vhdName)
                            result.Add(new directorynodeObject
                            {
                                NODE_DI_DIRNAME = _sqlObj.DI_DIRNAME,
                                NODE_DI_IDX = (int)_sqlObj.DI_IDX,
                                NODE_NAME = _sqlObj.DI_DIRNAME,
                                NODE_TAG = "Drive",
                                NODE_DI_SUPER_IDX = (int)_sqlObj.DI_SUPER_IDX,
                                NODE_DI_ROOT_IDX = (int)_sqlObj.DI_ROOT_IDX,
                                NODE_DI_LEVEL = (int)_sqlObj.DI_LEVEL,
                                NODE_TEXT = _sqlObj.DI_DIRNAME,
                                NODE_IMGIDX = 0,
                                IS_DIRECTORY = true
                            });
                        // The current row supplies this node's fields.
                        if (_sqlObj.DI_DIRNAME == "회수함")
                            result.Add(new directorynodeObject
                            {
                                NODE_DI_DIRNAME = _sqlObj.DI_DIRNAME,
                                NODE_DI_IDX = (int)_sqlObj.DI_IDX,
                                NODE_NAME = _sqlObj.DI_DIRNAME,
                                NODE_TAG = "ReturnBox",
                                NODE_DI_SUPER_IDX = (int)_sqlObj.DI_SUPER_IDX,
                                NODE_DI_ROOT_IDX = (int)_sqlObj.DI_ROOT_IDX,
                                NODE_DI_LEVEL = (int)_sqlObj.DI_LEVEL,
                                NODE_TEXT = _sqlObj.DI_DIRNAME,
                                NODE_IMGIDX = 2,
                                IS_DIRECTORY = true
                            });
                        // The non-CD editions use image 0 for the drive root, 2 for the ReturnBox
                        // node and 3 for the Recycle Bin node; any other level-zero name adds
                        // nothing.
                        if (_sqlObj.DI_DIRNAME == "휴지통")
                            result.Add(new directorynodeObject
                            {
                                NODE_DI_DIRNAME = _sqlObj.DI_DIRNAME,
                                NODE_DI_IDX = (int)_sqlObj.DI_IDX,
                                NODE_NAME = _sqlObj.DI_DIRNAME,
                                NODE_TAG = "Recycle Bin",
                                NODE_DI_SUPER_IDX = (int)_sqlObj.DI_SUPER_IDX,
                                NODE_DI_ROOT_IDX = (int)_sqlObj.DI_ROOT_IDX,
                                NODE_DI_LEVEL = (int)_sqlObj.DI_LEVEL,
                                NODE_TEXT = _sqlObj.DI_DIRNAME,
                                NODE_IMGIDX = 3,
                                IS_DIRECTORY = true
                            });
                    }
                }
                else
                {
                    var fileExtension = 0;
                    // Only file rows get an extension icon; folder rows use icon 1 further down.
                    if (!isDirectory)
                        fileExtension = getFileExtension(_sqlObj.FI_FILENAME);
                    // Scans the whole input for the first row whose DI_IDX equals its FI_DI_IDX
                    // and whose FI_IDX is 0, and takes its DI_IDX, or 0 when no row matches. The
                    // lookup does not depend on the current row, so every non-root node gets the
                    // same NODE_SORT_SUPER_IDX.
                    NODE_FI_FI_DI_IDX = (int)_sqlObjectLst
                                        .Where(x => x.DI_IDX == x.FI_DI_IDX)
                                        .Where(x => x.FI_IDX == 0)
                                        .Select(x => x.DI_IDX)
                                        .FirstOrDefault();
                    if (!isDirectory)
                    {
                        // For a file, NODE_DI_IDX and NODE_DI_SUPER_IDX both hold the id of the
                        // containing folder, while NODE_FI_IDX holds the file's own id. The level
                        // and the root index stay at 0.
                        NODE_DI_IDX = (int)_sqlObj.FI_DI_IDX; //부모 노드ID
                        NODE_FI_IDX = (int)_sqlObj.FI_IDX; //본인 파일아이디
                        File_Filecode = _sqlObj.FI_FILENAMECODE; //파일명 코드용
                        nodeLevel = 0;
                        TAG = "File";
                        Directory_Name = "";
                        File_Filename = _sqlObj.FI_FILENAME;
                        File_Filename_view = _sqlObj.FI_FILENAME_VIEW;
                        NODE_DI_SUPER_IDX = (int)_sqlObj.FI_DI_IDX;
                        NODE_FI_DI_IDX_ORG = (int)_sqlObj.FI_DI_IDX_ORG;
                        iconIdx = fileExtension; //icon 사진 인덱스
                        File_Filename_merge = _sqlObj.FI_FILENAME;
                    }
                    else
                    {
                        // For a folder, NODE_DI_IDX is its own id and NODE_DI_SUPER_IDX its
                        // parent. The level is copied from DI_LEVEL, and NODE_TEXT shows the
                        // folder name.
                        NODE_DI_IDX = (int)_sqlObj.DI_IDX; //본인 아이디
                        TAG = "Folder";
                        Directory_Name = _sqlObj.DI_DIRNAME;
                        NODE_DI_ROOT_IDX = (int)_sqlObj.DI_ROOT_IDX;
                        File_Filename = "";
                        NODE_DI_SUPER_IDX = (int)_sqlObj.DI_SUPER_IDX;
                        NODE_DI_SUPER_IDX_ORG = (int)_sqlObj.DI_SUPER_IDX_ORG;
                        nodeLevel = (int)_sqlObj.DI_LEVEL;
                        iconIdx = 1;
                        File_Filename_merge = _sqlObj.DI_DIRNAME;
                    }

                    // NODE_NAME is empty for folders and holds the file name for files. NODE_TEXT
                    // holds whichever of the two names applies, so it is the field to use for
                    // display.
                    result.Add(new directorynodeObject
                    {
                        NODE_DI_DIRNAME = Directory_Name,
                        NODE_DI_SUPER_IDX = NODE_DI_SUPER_IDX,
                        NODE_DI_SUPER_IDX_ORG = NODE_DI_SUPER_IDX_ORG,
                        NODE_DI_ROOT_IDX = NODE_DI_ROOT_IDX,
                        NODE_DI_LEVEL = nodeLevel,
                        NODE_DI_IDX = NODE_DI_IDX,
                        NODE_FI_DI_IDX_ORG = NODE_FI_DI_IDX_ORG,
                        NODE_FI_IDX = NODE_FI_IDX,
                        NODE_FI_FILENAMECODE = File_Filecode, //파일명 코드용
                        NODE_NAME = File_Filename, //파일명
                        NODE_NAME_VIEW = File_Filename_view, //파일명(표시용)
                        NODE_TAG = TAG,
                        NODE_IMGIDX = iconIdx, //icon 사진 인덱스
                        IS_DIRECTORY = isDirectory, //폴더 유무
                        NODE_TEXT = File_Filename_merge,
                        NODE_SORT_SUPER_IDX = NODE_FI_FI_DI_IDX
                    });
                }
            }

            return result;
        }

        /// <summary>
        /// Loads every directory row and then every file row, so folders come before files in the
        /// result.
        /// </summary>
        private List<directorynodeObject> InitFIleAndFolderView()
        {
            var _nObj = new tbSqlStruct();
            var sqlObj = new sqlTool();
            _nObj.queryType = "selectTB_DIRECTORY";
            var directoryData = sqlObj.sendQuery(_nObj, "");
            _nObj.queryType = "selectTB_FILE";
            var fileData = sqlObj.sendQuery(_nObj, "");
            try
            {
                // If fileData is null, AddRange throws. The error is logged and only the directory
                // rows go on to the parser.
                directoryData.AddRange(fileData);
            }
            catch (Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("InitFIleAndFolderView 서포트서버에서 조회 제대로 못해온거임 확인필요" + e.Message + e.StackTrace);
            }

            return LorreBexFileDbParser(directoryData);
        }
        /// <summary>
        /// Loads the folders and files directly under one folder. The same query object is reused,
        /// and both queries are keyed by directorySuperIdx: as DI_SUPER_IDX for folders and as
        /// FI_DI_IDX for files.
        /// </summary>
        private List<directorynodeObject> InitSelectFIleAndFolderView(int directorySuperIdx)
        {
            var _nObj = new tbSqlStruct();
            var sqlObj = new sqlTool();
            //폴더 정보 쿼리하고 가져옴
            _nObj.queryType = "selectTB_DIRECTORY";
            _nObj.DI_SUPER_IDX = directorySuperIdx;
            _nObj.searchOption = 1;
            var directoryData = sqlObj.sendQuery(_nObj, "");
            
            _nObj.queryType = "selectTB_FILE";
            _nObj.FI_DI_IDX = directorySuperIdx;
            _nObj.searchOption = 1;
            var fileData = sqlObj.sendQuery(_nObj, "");

            directoryData.AddRange(fileData);
            //폴더, 파일 정보 DB에서 가져온담에는 그거 파서해서 다시 전송해줌.
            return LorreBexFileDbParser(directoryData);
        }
        /// <summary>
        /// Loads directory rows only, so the parser produces folder and root nodes but no file
        /// nodes.
        /// </summary>
        private List<directorynodeObject> InitFolderView()
        {
            var _nObj = new tbSqlStruct();
            var sqlObj = new sqlTool();
            //폴더 정보 쿼리하고 가져옴
            _nObj.queryType = "selectTB_DIRECTORY";
            var directoryData = sqlObj.sendQuery(_nObj, "");
            //폴더 정보 DB에서 가져온담에는 그거 파서해서 다시 전송해줌.
            return LorreBexFileDbParser(directoryData);
        }
        /// <summary>
        /// Runs two LIKE searches with the same keyword, and file-name matches come before
        /// folder-name matches in the result.
        /// </summary>
        private List<directorynodeObject> InitFIleAndFolderSearchView(string searchKeyword)
        {
            var _nObj = new tbSqlStruct();
            var sqlObj = new sqlTool();
            try
            {
                //파일명 검색
                _nObj.queryType = "searchTB_FILENAMEWhereLike";
                var directoryData = sqlObj.sendQuery(_nObj, searchKeyword);
                //폴더명 검색
                _nObj.queryType = "searchTB_DI_DIRNAMEWhereLike";
                var fileData = sqlObj.sendQuery(_nObj, searchKeyword);
                directoryData.AddRange(fileData);
                //폴더, 파일 정보 DB에서 가져온담에는 그거 파서해서 다시 전송해줌.
                return LorreBexFileDbParser(directoryData);
            }
            catch (Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("파일 및 폴더 검색 오류" + e.Message + e.StackTrace);
                // Any failure in either query or in parsing is logged, and null is returned
                // instead of a list.
                return null;
            }
        }
        /// <summary>
        /// Maps a file name's extension to an icon index from 1 to 13. FileInfo.Extension includes
        /// the dot and takes only the last extension, and only all-lowercase or all-uppercase
        /// spellings match. For example, "plan.PPTX" gives 4, while "plan.Pptx", "a.tar.gz" or a
        /// name with no extension give 13. A null name makes the FileInfo constructor throw.
        /// </summary>
        private int getFileExtension(string filename)
        {
            var ext = new FileInfo(filename).Extension;
            var extensionInt = 0;
            if (ext == ".doc" || ext == ".DOC")
                extensionInt = 1;
            else if (ext == ".hwp" || ext == ".HWP")
                extensionInt = 2;
            else if (ext == ".ppt" || ext == ".PPT")
                extensionInt = 3;
            else if (ext == ".pptx" || ext == ".PPTX")
                extensionInt = 4;
            else if (ext == ".xls" || ext == ".XLS")
                extensionInt = 5;
            else if (ext == ".xlsx" || ext == ".XLSX")
                extensionInt = 6;
            else if (ext == ".txt" || ext == ".TXT")
                extensionInt = 7;
            else if (ext == ".jpeg" || ext == ".JPEG")
                extensionInt = 8;
            else if (ext == ".jpg" || ext == ".JPG")
                extensionInt = 9;
            else if (ext == ".png" || ext == ".PNG")
                extensionInt = 10;
            else if (ext == ".html" || ext == ".HTML")
                extensionInt = 11;
            else if (ext == ".zip" || ext == ".ZIP")
                extensionInt = 12;
            else
                extensionInt = 13;
            return extensionInt;
        }
    }
}
