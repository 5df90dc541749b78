/*
 * Builds flat lists of sendReceiveFileNodeObject items for several views of sent, received and
 * traced files. GetSendReceiveNodeObjCollection picks a loader by view type. Each loader fills a
 * fresh tbSqlStruct with a query name and, for the filtered views, an index and searchOption, runs
 * it through a new sqlTool, and passes the returned rows to a matching parser. Each parser turns
 * one row into one node, copies the fields of its kind, sets NODE_TAG to the kind's name and sets
 * NODE_IMGIDX to an icon number. No state is kept between calls.
 */
using lorreBex.dataStruct;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using System.IO;
using System;

namespace lorreBex.tool
{
    /// <summary>
    /// Has no fields; every call builds its own query object and sqlTool, so each result depends
    /// only on the arguments and what the query returns.
    /// </summary>
    class sendReceiveNodeObjTool
    {
        /// <summary>
        /// 140. sendReceiveNodeObjCollection을 구하는 함수 호출
        /// </summary>
        /// <param name="_nType"></param>
        /// <param name="m_selectCU_IDX"></param>
        /// <returns></returns>
        public List<sendReceiveFileNodeObject> GetSendReceiveNodeObjCollection(sendReceiveNodeViewType _nType, int m_selectCU_IDX)
        {
            // The result is never null: this empty list is what comes back for Test and for any
            // value not listed in the switch.
            List<sendReceiveFileNodeObject> nodeObjectCollection = new List<sendReceiveFileNodeObject>();
            switch (_nType)
            {
                case sendReceiveNodeViewType.sendFile:
                    // The index is passed as the sender's user index here and as the receiver's
                    // user index for receiveFile; the two user views take no index at all.
                    nodeObjectCollection = InitsendFileView(m_selectCU_IDX);
                    break;
                case sendReceiveNodeViewType.sendFileUser:
                    nodeObjectCollection = InitsendFileUserView();
                    break;
                case sendReceiveNodeViewType.receiveFile:
                    nodeObjectCollection = InitReceiveFileView(m_selectCU_IDX);
                    break;
                case sendReceiveNodeViewType.receiveFileUser:
                    nodeObjectCollection = InitReceiveFileUserView();
                    break;
                case sendReceiveNodeViewType.traceFile:
                    nodeObjectCollection = InitTraceFileView();
                    break;
                case sendReceiveNodeViewType.CRTRACE:
                    // Here the same argument is stored in CTR_FI_IDX, so for CRTRACE it is read as
                    // a file index rather than a user index.
                    nodeObjectCollection = InitCTRACEView(m_selectCU_IDX);
                    break;
                case sendReceiveNodeViewType.Test:
                    break;
            }
            return nodeObjectCollection;
        }

        /// <summary>
        /// 140-1. 파일전송자 노드 Object
        /// </summary>
        /// <param name="m_selectCU_IDX"></param>
        /// <returns></returns>
        private List<sendReceiveFileNodeObject> InitsendFileView(int m_selectCU_IDX)
        {
            // A fresh query struct for each call: only the fields set below get values, and the
            // rest keep their defaults.
            tbSqlStruct sqlUserObject = new tbSqlStruct();
            sqlTool sql = new sqlTool();

            // queryType names the query that sqlTool runs. FS_CU_IDX and searchOption 1 are set
            // together, as in the other filtered loaders, while the unfiltered loaders leave both
            // at their defaults.
            sqlUserObject.queryType = "selectFileSenderJoinTB_FILE";
            sqlUserObject.FS_CU_IDX = m_selectCU_IDX;
            sqlUserObject.searchOption = 1;
            // The parser reads both sender columns and file name columns from each returned row,
            // so this query has to supply both.
            List<tbSqlStruct> sqlObjectLst = sql.sendQuery(sqlUserObject, string.Empty);

            return sendFileDbParser(sqlObjectLst);
        }
        private List<sendReceiveFileNodeObject> InitsendFileUserView()
        {
            tbSqlStruct sqlUserObject = new tbSqlStruct();
            sqlTool sql = new sqlTool();

            // No filter field is set, so the query is not narrowed by user or file.
            sqlUserObject.queryType = "selectFileSenderJoinUser";

            List<tbSqlStruct> sqlObjectLst = sql.sendQuery(sqlUserObject, string.Empty);

            return sendFileUserDbParser(sqlObjectLst);
        }
        /// <summary>
        /// 140-2. 파일수신자 노드 Object
        /// </summary>
        /// <param name="m_selectCU_IDX"></param>
        /// <returns></returns>
        private List<sendReceiveFileNodeObject> InitReceiveFileView(int m_selectCU_IDX)
        {
            tbSqlStruct sqlUserObject = new tbSqlStruct();
            sqlTool sql = new sqlTool();

            sqlUserObject.queryType = "selectReceiverJoinTB_FILE";
            // The receiver counterpart of the sender loader: the same pattern with FR_CU_IDX in
            // place of FS_CU_IDX.
            sqlUserObject.FR_CU_IDX = m_selectCU_IDX;
            sqlUserObject.searchOption = 1;
            List<tbSqlStruct> sqlObjectLst = sql.sendQuery(sqlUserObject, string.Empty);

            return receiveFileDbParser(sqlObjectLst);
        }
        private List<sendReceiveFileNodeObject> InitReceiveFileUserView()
        {
            tbSqlStruct sqlUserObject = new tbSqlStruct();
            sqlTool sql = new sqlTool();

            sqlUserObject.queryType = "selectReceiverJoinUser";

            List<tbSqlStruct> sqlObjectLst = sql.sendQuery(sqlUserObject, string.Empty);

            return receiveFileUserDbParser(sqlObjectLst);
        }
        /// <summary>
        /// 140-3. 파일추적자 노드 Object
        /// </summary>
        /// <returns></returns>
        private List<sendReceiveFileNodeObject> InitTraceFileView()
        {
            tbSqlStruct sqlUserObject = new tbSqlStruct();
            sqlTool sql = new sqlTool();

            // Unfiltered, like the user views; each row becomes one file node without user fields.
            sqlUserObject.queryType = "selectTB_FILEJoinTB_CRTRACE";

            List<tbSqlStruct> sqlObjectLst = sql.sendQuery(sqlUserObject, string.Empty);

            return traceFileDbParser(sqlObjectLst);
        }
        /// <summary>
        /// 140-4. CTRACE 노드 Object
        /// </summary>
        /// <returns></returns>
        private List<sendReceiveFileNodeObject> InitCTRACEView(int m_selectFI_IDX)
        {
            tbSqlStruct sqlUserObject = new tbSqlStruct();
            sqlTool sql = new sqlTool();

            sqlUserObject.queryType = "selectFI_IDXTB_CRTRACE";
            sqlUserObject.searchOption = 1;
            // The filter is a file index, set together with searchOption 1 like the other filtered
            // loaders.
            sqlUserObject.CTR_FI_IDX = m_selectFI_IDX;

            List<tbSqlStruct> sqlObjectLst = sql.sendQuery(sqlUserObject, string.Empty);

            return CTRACEDbParser(sqlObjectLst);
        }
        /// <summary>
        /// 141. 파일전송자 DTO -> Node Object
        /// </summary>
        /// <param name="_sqlObjectLst"></param>
        /// <returns></returns>
        private List<sendReceiveFileNodeObject> sendFileDbParser(List<dataStruct.tbSqlStruct> _sqlObjectLst)
        {
            // Sender rows become file nodes that carry the user index and name, the three file
            // name fields and the file index, each with an icon picked from its extension.
            // Capacity is preset to the row count because exactly one node is added per row; a
            // null row list throws here on Count.
            int tmp_ImgIdx = 0;
            List<sendReceiveFileNodeObject> nodeObjectCollection = new List<sendReceiveFileNodeObject>(_sqlObjectLst.Count);
            foreach (tbSqlStruct tmp_sqlObject in _sqlObjectLst)
            {
                tmp_ImgIdx = getFileExtension(tmp_sqlObject.FI_FILENAME);

                // The tag sendFile lets consumers tell these nodes from the other kinds. All kinds
                // share one node class and leave the fields they do not set at their defaults.
                nodeObjectCollection.Add(new sendReceiveFileNodeObject()
                {
                    NODE_FS_IDX = (int)tmp_sqlObject.FS_IDX,
                    NODE_FS_CU_IDX = (int)tmp_sqlObject.FS_CU_IDX,
                    NODE_FS_CU_USERNAME = tmp_sqlObject.CU_EU_ID,
                    NODE_FI_NAME = tmp_sqlObject.FI_FILENAME,
                    NODE_FI_NAME_VIEW = tmp_sqlObject.FI_FILENAME_VIEW,
                    NODE_FI_FILENAMECODE = tmp_sqlObject.FI_FILENAMECODE,
                    NODE_TAG = "sendFile",
                    NODE_FS_FI_IDX = (int)tmp_sqlObject.FS_FI_IDX,
                    NODE_IMGIDX = tmp_ImgIdx
                });

            }
            return nodeObjectCollection;
        }

        /// <summary>
        /// Sender-per-user nodes carry no file names and always use icon 0. getFileExtension never
        /// returns 0, so these nodes never share an icon number with a file node.
        /// </summary>
        private List<sendReceiveFileNodeObject> sendFileUserDbParser(List<dataStruct.tbSqlStruct> _sqlObjectLst)
        {
            List<sendReceiveFileNodeObject> nodeObjectCollection = new List<sendReceiveFileNodeObject>(_sqlObjectLst.Count);
            foreach (tbSqlStruct tmp_sqlObject in _sqlObjectLst)
            {
                nodeObjectCollection.Add(new sendReceiveFileNodeObject()
                {
                    NODE_FS_IDX = (int)tmp_sqlObject.FS_IDX,
                    NODE_FS_CU_IDX = (int)tmp_sqlObject.FS_CU_IDX,
                    NODE_FS_CU_USERNAME = tmp_sqlObject.CU_EU_ID,
                    NODE_TAG = "sendFileUser",
                    NODE_FS_FI_IDX = (int)tmp_sqlObject.FS_FI_IDX,
                    NODE_IMGIDX = 0
                });
            }
            return nodeObjectCollection;
        }
        /// <summary>
        /// 142. 파일수신자 DTO -> Node Object
        /// </summary>
        /// <param name="_sqlObjectLst"></param>
        /// <returns></returns>
        private List<sendReceiveFileNodeObject> receiveFileDbParser(List<dataStruct.tbSqlStruct> _sqlObjectLst)
        {
            // Mirrors sendFileDbParser with the FR_ receiver fields and the tag receiveFile; the
            // sender fields stay at their defaults.
            int tmp_ImgIdx = 0;
            List<sendReceiveFileNodeObject> nodeObjectCollection = new List<sendReceiveFileNodeObject>(_sqlObjectLst.Count);
            foreach (tbSqlStruct tmp_sqlObject in _sqlObjectLst)
            {
                tmp_ImgIdx= getFileExtension(tmp_sqlObject.FI_FILENAME);

                nodeObjectCollection.Add(new sendReceiveFileNodeObject()
                {
                    NODE_FR_IDX = (int)tmp_sqlObject.FR_IDX,
                    NODE_FR_CU_IDX = (int)tmp_sqlObject.FR_CU_IDX,
                    NODE_FR_CU_USERNAME = tmp_sqlObject.CU_EU_ID,
                    NODE_FI_NAME = tmp_sqlObject.FI_FILENAME,
                    NODE_FI_NAME_VIEW = tmp_sqlObject.FI_FILENAME_VIEW,
                    NODE_FI_FILENAMECODE = tmp_sqlObject.FI_FILENAMECODE,
                    NODE_TAG = "receiveFile",
                    NODE_FR_FI_IDX = (int)tmp_sqlObject.FR_FI_IDX,
                    NODE_IMGIDX = tmp_ImgIdx
                });
            }
            return nodeObjectCollection;
        }

        private List<sendReceiveFileNodeObject> receiveFileUserDbParser(List<dataStruct.tbSqlStruct> _sqlObjectLst)
        {
            // The receiver counterpart of sendFileUserDbParser: it uses the FR_ fields, the tag
            // receiveFileUser and icon 0.
            List<sendReceiveFileNodeObject> nodeObjectCollection = new List<sendReceiveFileNodeObject>(_sqlObjectLst.Count);
            foreach (tbSqlStruct tmp_sqlObject in _sqlObjectLst)
            {
                nodeObjectCollection.Add(new sendReceiveFileNodeObject()
                {
                    NODE_FR_IDX = (int)tmp_sqlObject.FR_IDX,
                    NODE_FR_CU_IDX = (int)tmp_sqlObject.FR_CU_IDX,
                    NODE_FR_CU_USERNAME = tmp_sqlObject.CU_EU_ID,
                    NODE_TAG = "receiveFileUser",
                    NODE_FR_FI_IDX = (int)tmp_sqlObject.FR_FI_IDX,
                    NODE_IMGIDX = 0
                });

            }
            return nodeObjectCollection;
        }
        /// <summary>
        /// 143. 파일추적자 DTO -> Node Object
        /// </summary>
        /// <param name="_sqlObjectLst"></param>
        /// <returns></returns>
        private List<sendReceiveFileNodeObject> traceFileDbParser(List<dataStruct.tbSqlStruct> _sqlObjectLst)
        {
            // Trace rows carry only the file index and the file names, with no user fields, plus
            // the icon chosen from the extension.
            int tmp_ImgIdx = 0;
            List<sendReceiveFileNodeObject> nodeObjectCollection = new List<sendReceiveFileNodeObject>(_sqlObjectLst.Count);
            foreach (tbSqlStruct tmp_sqlObject in _sqlObjectLst)
            {
                tmp_ImgIdx = getFileExtension(tmp_sqlObject.FI_FILENAME);
                nodeObjectCollection.Add(new sendReceiveFileNodeObject()
                {
                    NODE_FI_IDX = (int)tmp_sqlObject.FI_IDX,
                    NODE_FI_NAME = tmp_sqlObject.FI_FILENAME,
                    NODE_FI_NAME_VIEW = tmp_sqlObject.FI_FILENAME_VIEW,
                    NODE_FI_FILENAMECODE = tmp_sqlObject.FI_FILENAMECODE,
                    NODE_TAG = "traceFile",
                    NODE_IMGIDX = tmp_ImgIdx
                });
            }
            return nodeObjectCollection;
        }
        /// <summary>
        /// 144. CTRACE DTO -> Node Object
        /// </summary>
        /// <param name="_sqlObjectLst"></param>
        /// <returns></returns>
        private List<sendReceiveFileNodeObject> CTRACEDbParser(List<dataStruct.tbSqlStruct> _sqlObjectLst)
        {
            // CTRACE nodes copy the row index and the chain fields NEXTID, SUPERID and LEVEL. They
            // have no file name and use icon 0.
            List<sendReceiveFileNodeObject> nodeObjectCollection = new List<sendReceiveFileNodeObject>(_sqlObjectLst.Count);
            foreach (tbSqlStruct tmp_sqlObject in _sqlObjectLst)
            {
                nodeObjectCollection.Add(new sendReceiveFileNodeObject()
                {
                    NODE_CTR_IDX = (int)tmp_sqlObject.CTR_IDX,
                    NODE_CTR_NEXTID = tmp_sqlObject.CTR_NEXTID,
                    NODE_CTR_SUPERID = tmp_sqlObject.CTR_SUPERID,
                    NODE_CTR_LEVEL = (int)tmp_sqlObject.CTR_LEVEL,
                    NODE_TAG = "CTRACE",
                    NODE_IMGIDX = 0
                });
            }
            return nodeObjectCollection;
        }
        /// <summary>
        /// Maps a file name to an icon number from 1 to 13 by its last extension. Path.GetExtension
        /// keeps the leading dot and returns an empty string for a name without one, which falls to
        /// 13. Matches are exact and only cover all-lower or all-upper case: "report.PPTX" gives
        /// ".PPTX" and 4, "a.tar.zip" gives ".zip" and 12, but "photo.Jpg" gives 13.
        /// </summary>
        private int getFileExtension(string filename)
        {
			// A sent record whose file is gone has an empty name: it gets 13 like any other.
            string newfilename = Path.GetExtension(filename);

            int tmp_ImgIdx = 0;
            if (newfilename == ".doc" || newfilename == ".DOC")
            {
                tmp_ImgIdx = 1;
            }
            else if (newfilename == ".hwp" || newfilename == ".HWP")
            {
                tmp_ImgIdx = 2;
            }
            else if (newfilename == ".ppt" || newfilename == ".PPT")
            {
                tmp_ImgIdx = 3;
            }
            else if (newfilename == ".pptx" || newfilename == ".PPTX")
            {
                tmp_ImgIdx = 4;
            }
            else if (newfilename == ".xls" || newfilename == ".XLS")
            {
                tmp_ImgIdx = 5;
            }
            else if (newfilename == ".xlsx" || newfilename == ".XLSX")
            {
                tmp_ImgIdx = 6;
            }
            else if (newfilename == ".txt" || newfilename == ".TXT")
            {
                tmp_ImgIdx = 7;
            }
            else if (newfilename == ".jpeg" || newfilename == ".JPEG")
            {
                // .jpeg and .jpg are separate cases, so they get different numbers, 8 and 9.
                tmp_ImgIdx = 8;
            }
            else if (newfilename == ".jpg" || newfilename == ".JPG")
            {
                tmp_ImgIdx = 9;
            }
            else if (newfilename == ".png" || newfilename == ".PNG")
            {
                tmp_ImgIdx = 10;
            }
            else if (newfilename == ".html" || newfilename == ".HTML")
            {
                tmp_ImgIdx = 11;
            }
            else if (newfilename == ".zip" || newfilename == ".ZIP")
            {
                tmp_ImgIdx = 12;
            }
            else
            {
                // Every other extension lands here, including mixed case such as .Docx and
                // unlisted types such as .pdf.
                tmp_ImgIdx = 13;
            }

            return tmp_ImgIdx;
        }
    }
}
