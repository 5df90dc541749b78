/*
 * Builds tree-view node lists for contacts and files from local database rows, and keeps those
 * rows in step with a contact server and with send, receive and trace events for files.
 * UpdateContactView drives the sync: GetContactsFromNode fetches and parses the server's JSON,
 * then InsertContactsWithParallel adds the rows that are not yet stored. The version string from
 * each fetch is saved through ipcTool and read back by GetJsonContactList on the next fetch. The
 * view builders read tables through sqlTool and fill one result list from Parallel.ForEach under a
 * lock, so node order varies between calls. The update procedures look up rows by mail or file
 * code, insert linking rows, and log failures instead of throwing them.
 */
namespace lorreBex.tool
{
    using Newtonsoft.Json.Linq;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net;
    using System.Threading.Tasks;
    using lorreBex.dataStruct;

    /// <summary>
    /// The only instance state is the server host and port used by UpdateContactView; every method
    /// creates its own sqlTool, ipcTool or smartContractTool objects.
    /// </summary>
    internal class nodeObjTool
    {
        /// <summary>
        /// Picks a view builder by node type; Test and any other value return the empty list
        /// created here, not null.
        /// </summary>
        public List<nodeObject> GetNodeObjCollection(NodeViewType _nType, string searchKeyword)
        {
            List<nodeObject> nodeObjCollection = new List<nodeObject>();

            switch (_nType)
            {
                case NodeViewType.Contact:
                    nodeObjCollection = InitContactView();
                    break;

                case NodeViewType.InteractContact:
                    nodeObjCollection = InitInteractContactView();
                    break;

                case NodeViewType.Test:
                    break;
                default:
                    break;
            }

            return nodeObjCollection;
        }
        /// <summary>
        /// Makes one flat, non-directory node per row of the file-contact map query, all at depth 0
        /// with no parent. The tag packs the file name code and file index as one string, so a row
        /// with code "abc" and index 7 gives the tag "abc:7".
        /// </summary>
        private List<nodeObject> InitInteractFileView()
        {
            List<nodeObject> returnVal = new List<nodeObject>();
            List<tbSqlStruct> queryResult = new List<tbSqlStruct>();
            sqlTool sqltool = new sqlTool();
            queryResult.AddRange(sqltool.sendQuery(new tbSqlStruct() { queryType = "selectMAP_FILE_CONTACT" }));

            // The lock is needed because List<T> does not support concurrent Add; node order
            // follows thread scheduling, not query order.
            Parallel.ForEach(queryResult, obj => {
                lock (returnVal)
                {
                    returnVal.Add(new nodeObject() { NODE_NAME = string.Empty, NODE_TAG = $"{obj.FI_FILENAMECODE}:{obj.FI_IDX}", NODE_TEXT = obj.FI_FILENAME, NODE_DEPT = 0, NODE_IMGIDX = 2, IS_DIRECTORY = false });
                }
            });

            return returnVal;
        }

        /// <summary>
        /// Host of the contact server; UpdateContactView joins it with the port below as
        /// "host:port", which GetJsonContactList puts into the request URL.
        /// </summary>
        private string m_eforkServerIp = "172.16.200.4";
        private string m_eforkServerPort = "8080";
        /// <summary>
        /// Returns the server's response body, or the literal string "false" on any failure. The
        /// caller's JObject.Parse rejects "false" because it is not a JSON object.
        /// </summary>
        private async Task<string> GetJsonContactList(string serverAddr)
        {
            try
            {
                ipcTool myipc = new ipcTool();
                // Reads back the version that GetContactsFromNode last saved. A "none Msg" reply
                // means nothing was stored, and the request then goes out with an empty version
                // parameter.
                string version = myipc.sendMessage(new ipcStruct { cmd = "registry query", appPropertyData = "", registryKey = "ContactVersion" });
                if (version.Equals("none Msg"))
                {
                    version = string.Empty;
                }
                string url = $"http://{serverAddr}/efork/eforkGetTotalPersonalRecordServlet?version={version}";
                using (WebClient client = new WebClient())
                {
                    client.Headers.Add("Content-Type", "application/x-www-form-urlencoded; charset=UTF-8");
                    // The task is awaited inside the using block, so the WebClient is disposed
                    // only after the body has arrived.
                    return await client.DownloadStringTaskAsync(url);
                }
            }
            catch (Exception msg)
            {
                Program.g_lorreBexLogger.WriteLine("GetJsonContactList오류: " + msg.Message + msg.StackTrace);
                return "false";
            }
        }
        /// <summary>
        /// Returns -1 when the reply's code is not 0 or when saving the version throws, and 1
        /// otherwise. Parsing, users, departments and the version save each have their own try
        /// block. A failing stage leaves its output empty and the later stages still run. Both out
        /// lists are assigned at the start, so callers never get null.
        /// </summary>
        public int GetContactsFromNode(string sourceUri, out List<tbSqlStruct> arr_userData, out List<tbSqlStruct> arr_deptData)
        {
            string version = string.Empty;
            arr_userData = new List<tbSqlStruct>();
            arr_deptData = new List<tbSqlStruct>();
            List<tbSqlStruct> tmpData = new List<tbSqlStruct>();

            JObject _getData = new JObject();
            JArray userData = new JArray();
            JArray deptData = new JArray();

            try
            {
                try
                {
                    // .Result blocks this thread until the download finishes. If the body cannot
                    // be parsed, _getData stays an empty object, so reading "code" below throws.
                    // The outer catch logs it and leaves both arrays empty.
                    _getData = JObject.Parse(GetJsonContactList(sourceUri).Result);
                }
                catch (Exception msg)
                {
                    Program.g_lorreBexLogger.WriteLine("GetContactsFromNode오류: " + msg.Message + msg.StackTrace);
                }

                // Only a code of 0 goes on; a reply with code 2 or code -1 returns -1 here, with
                // empty out lists.
                if (int.Parse(_getData["code"].ToString()) != 0)
                {
                    return -1;
                }

                if (int.Parse(_getData["code"].ToString()) < 0)
                {
                    throw new Exception(_getData["message"].ToString());
                }

                version = _getData["version"].ToString();

                // The payload is read as an object with "version" and "data", where "data" holds
                // "userData" and "deptData" arrays. Each array is parsed again from its string
                // form into a JArray.
                JToken data = _getData["data"];

                userData = JArray.Parse(data["userData"].ToString());
                deptData = JArray.Parse(data["deptData"].ToString());
            }
            catch (Exception msg)
            {
                Program.g_lorreBexLogger.WriteLine($"[GetContactsFromNode] 1문단 오류 : {msg.Message}{msg.StackTrace}\ninner : {msg.InnerException}");
            }

            try
            {
                // If any user mapping throws, Parallel.ForEach surfaces it as an
                // AggregateException. The catch below then discards every user already collected,
                // so arr_userData stays empty instead of partial.
                Parallel.ForEach(userData, userData =>
                {
                    tbSqlStruct tmp_data = new tbSqlStruct
                    {
                        CU_EU_ID = userData["ID"].ToString(),
                        CU_NAME = userData["NAME"].ToString(),
                        CU_DEPARTMENT = userData["DEPARTMENT"].ToString(),
                    };
                    tmp_data.CU_DEPARTMENTCODE = (userData["DEPARTMENTCODE"].ToString().Equals(string.Empty)) ? userData["DEPARTMENTCODE"].ToString() : "개인 사용자";
                    tmp_data.CU_MAIL = userData["MAIL"].ToString();
                    tmp_data.CU_LEVEL = long.Parse((userData["LEVEL"].ToString() != string.Empty) ? userData["LEVEL"].ToString() : "0");
                    tmp_data.CU_LEVELNAME = userData["LEVELNAME"].ToString();
                    // An empty DEPARTMENTCODE becomes the same fixed label that InitContactView
                    // gives its root node as NODE_NAME, so these users' NODE_SUPERNODE later
                    // matches that root. An empty LEVEL becomes 0; a non-numeric LEVEL makes
                    // long.Parse throw.
                    tbSqlStruct item = new tbSqlStruct { CU_EU_ID = userData["ID"].ToString(), CU_NAME = userData["NAME"].ToString(), CU_DEPARTMENT = userData["DEPARTMENT"].ToString(), CU_DEPARTMENTCODE = (!userData["DEPARTMENTCODE"].ToString().Equals(string.Empty)) ? userData["DEPARTMENTCODE"].ToString() : "개인 사용자", CU_MAIL = userData["MAIL"].ToString(), CU_LEVEL = long.Parse(userData["LEVEL"].ToString() != string.Empty ? userData["LEVEL"].ToString() : "0"), CU_LEVELNAME = userData["LEVELNAME"].ToString() };
                    lock (tmpData)
                    {
                        tmpData.Add(item);
                    }
                });
                // tmpData is reused for departments, so it must be cleared here. If the loop
                // throws, the catch below clears it instead.
                arr_userData.AddRange(tmpData);
                tmpData.Clear();
            }
            catch (Exception msg)
            {
                tmpData.Clear();
                Program.g_lorreBexLogger.WriteLine($"[GetContactsFromNode] 2문단 오류 : {msg.Message}{msg.StackTrace}\ninner : {msg.InnerException}");
            }
            try
            {
                // Departments follow the same pattern. An empty CODE becomes "0" and an empty
                // PARENT_CODE stays empty, so {"NAME":"Sales","CODE":"","PARENT_CODE":""} yields
                // CG_CODE "0" and CG_PARENT_CODE "".
                Parallel.ForEach(deptData, deptData =>
                {
                    tbSqlStruct tmp_data = new tbSqlStruct
                    {
                        CG_NAME = deptData["NAME"].ToString(),
                    };
                    tmp_data.CG_CODE = !deptData["CODE"].ToString().Equals(string.Empty) ? deptData["CODE"].ToString() : "0";
                    tmp_data.CG_PARENT_CODE = !deptData["PARENT_CODE"].ToString().Equals(string.Empty) ? deptData["PARENT_CODE"].ToString() : "";
                    tbSqlStruct item = new tbSqlStruct { CG_NAME = deptData["NAME"].ToString(), CG_CODE = !deptData["CODE"].ToString().Equals(string.Empty) ? deptData["CODE"].ToString() : "0", CG_PARENT_CODE = !deptData["PARENT_CODE"].ToString().Equals(string.Empty) ? deptData["PARENT_CODE"].ToString() : "" };
                    lock (tmpData)
                    {
                        tmpData.Add(item);
                    }
                });
                arr_deptData.AddRange(tmpData);
                tmpData.Clear();
            }
            catch (Exception msg)
            {
                Program.g_lorreBexLogger.WriteLine($"[GetContactsFromNode] 3문단 오류 : {msg.Message}{msg.StackTrace}\ninner : {msg.InnerException}");
            }
            try
            {
                ipcTool myipc = new ipcTool();
                // GetJsonContactList sends this saved version on the next fetch. It is saved even
                // when the earlier stages failed and version stayed empty.
                myipc.sendMessage(new ipcStruct { cmd = "registry save", appPropertyData = "", registryKey = "ContactVersion", registryValue = version });
            }
            catch (Exception msg)
            {
                Program.g_lorreBexLogger.WriteLine($"[GetContactsFromNode] sendMessage error: {msg.Message}{msg.StackTrace}");
                return -1;
            }
            return 1;
        }
        /// <summary>
        /// Adds only rows that are not yet stored: each user is looked up by mail and each
        /// department by name. An insert whose returnVal is below 1 throws. Departments start only
        /// after the user loop completes, so an exception from the user loop skips every department
        /// insert and is only logged.
        /// </summary>
        private void InsertContactsWithParallel(List<tbSqlStruct> arr_userData, List<tbSqlStruct> arr_deptData)
        {
            try
            {
                Parallel.ForEach(arr_userData, (userData, state) => {
                    if (userData == null)
                    {
                        state.Break();
                        state.Stop();
                    }
                    // Each iteration creates its own sqlTool rather than sharing one across
                    // threads.
                    sqlTool sqlTool = new sqlTool();
                    if (sqlTool.sendQuery(new tbSqlStruct { queryType = "selectTB_CONTACTUSER", searchOption = 1, CU_MAIL = userData.CU_MAIL }).Count() == 0)
                    {
                        // The item from arr_userData itself becomes the insert query by setting
                        // its queryType, so the caller's list items are changed.
                        userData.queryType = "insertTB_CONTACTUSER";
                        if (sqlTool.sendQuery(userData).First().returnVal < 1)
                        {
                            throw new Exception("Failed InsertTB_CONTACTUSER");
                        }
                    }
                });

                Parallel.ForEach(arr_deptData, (deptData, state) => {
                    if (deptData == null)
                    {
                        state.Break();
                        state.Stop();
                    }
                    sqlTool tmp = new sqlTool();
                    if (tmp.sendQuery(new tbSqlStruct { queryType = "selectTB_CONTACTGROUP", searchOption = 1, CG_NAME = deptData.CG_NAME }).Count() == 0)
                    {
                        deptData.queryType = "insertTB_CONTACTGROUP";
                        if (tmp.sendQuery(deptData).First().returnVal < 1)
                        {
                            throw new Exception("Failed insertTB_CONTACTGROUP");
                        }
                    }
                });
            }
            catch (Exception msg)
            {
                Program.g_lorreBexLogger.WriteLine($"[InsertContactsWithParallel] error : {msg.Message}");
            }
        }

        /// <summary>
        /// Builds the full contact tree from all stored users and departments, linking nodes by
        /// string keys. A department's NODE_NAME is its CG_CODE and its NODE_SUPERNODE is its
        /// parent code; a user's NODE_SUPERNODE is its department code. The fixed root added first
        /// carries the label that GetContactsFromNode stores for users without a department, so
        /// those users point at it.
        /// </summary>
        public List<nodeObject> InitContactView()
        {
            List<nodeObject> returnVal = new List<nodeObject>();
            List<tbSqlStruct> queryResult = new List<tbSqlStruct>();
            sqlTool sqlTool = new sqlTool();
            queryResult.AddRange(sqlTool.sendQuery(new tbSqlStruct() { queryType = "selectTB_CONTACTUSER" }));
            queryResult.AddRange(sqlTool.sendQuery(new tbSqlStruct() { queryType = "selectTB_CONTACTGROUP" }));

            returnVal.Add(new nodeObject() { NODE_SUPERNODE = "", NODE_DEPT = 0, NODE_NAME = "개인 사용자", NODE_TEXT = "개인 사용자", NODE_IMGIDX = 0, IS_DIRECTORY = true, NODE_TAG = new contactTagObj() { nodeType = NodeInteractType.Set } });

            // Rows from both queries share one list. A positive CU_IDX marks a user row, otherwise
            // a positive CG_IDX marks a department, and a row with neither produces no node.
            Parallel.ForEach(queryResult, obj => {
                if (obj.CU_IDX > 0)
                {
                    nodeObject node = new nodeObject()
                    {
                        NODE_NAME = obj.CU_NAME,
                        NODE_TEXT = obj.CU_NAME + " (" + obj.CU_MAIL + ")",
                        NODE_MAIL = obj.CU_MAIL,
                        NODE_DEPT = 1,
                        NODE_IMGIDX = 1,
                        NODE_SUPERNODE = (!obj.CU_DEPARTMENTCODE.Equals("")) ? obj.CU_DEPARTMENTCODE : ("개인 사용자"),
                        IS_DIRECTORY = false,
                        NODE_TAG = new contactTagObj()
                        {
                            CU_IDX = Convert.ToInt32(obj.CU_IDX),
                            mail = obj.CU_MAIL,
                            level = Convert.ToInt32(obj.CU_LEVEL),
                            nodeType = NodeInteractType.Element
                        }
                    };
                    lock (returnVal)
                    {
                        returnVal.Add(node);
                    }
                }
                else if (obj.CG_IDX > 0)
                {
                    nodeObject node = new nodeObject() { NODE_NAME = obj.CG_CODE.ToString(), NODE_TEXT = obj.CG_NAME, NODE_DEPT = 0, NODE_IMGIDX = 0, NODE_SUPERNODE = obj.CG_PARENT_CODE.ToString(), IS_DIRECTORY = true, NODE_TAG = new contactTagObj() { nodeType = NodeInteractType.Set } };
                    lock (returnVal)
                    {
                        returnVal.Add(node);
                    }
                }
            });


            return returnVal;
        }

        /// <summary>
        /// Builds a two-level view: three fixed folders for favourites, sends and receives, then
        /// user nodes under each folder whose flag column is positive. Three filtered queries
        /// supply the users. A user found by more than one query is visited once, but can get up to
        /// three nodes, one per folder.
        /// </summary>
        public List<nodeObject> InitInteractContactView()
        {
            List<nodeObject> returnVal = new List<nodeObject>();
            List<tbSqlStruct> queryResult = new List<tbSqlStruct>();
            sqlTool sqlTool = new sqlTool();
            List<tbSqlStruct> sndResult = sqlTool.sendQuery(new tbSqlStruct()
            {
                queryType = "selectTB_CONTACTUSER",
                searchOption = 1,
                CU_ISEND = 1
            });
            List<tbSqlStruct> rcvResult = sqlTool.sendQuery(new tbSqlStruct()
            {
                queryType = "selectTB_CONTACTUSER",
                searchOption = 1,
                CU_IRECEIVE = 1
            });
            List<tbSqlStruct> favResult = sqlTool.sendQuery(new tbSqlStruct()
            {
                queryType = "selectTB_CONTACTUSER",
                searchOption = 1,
                CU_FAVORITE = 1
            });

            // NODE_NAME is the folder's NodeInteractType as an integer string. The user nodes
            // below set NODE_SUPERNODE from the same cast, and that is how each user node points
            // at its folder.
            returnVal.Add(new nodeObject() { NODE_NAME = ((int)NodeInteractType.IFavorite).ToString(), NODE_TEXT = "즐겨찾기 목록", NODE_IMGIDX = 0, NODE_DEPT = 1, IS_DIRECTORY = true, NODE_TAG = new contactTagObj() { nodeType = NodeInteractType.Set } });
            returnVal.Add(new nodeObject() { NODE_NAME = ((int)NodeInteractType.ISend).ToString(), NODE_TEXT = "파일 전송 목록", NODE_IMGIDX = 0, NODE_DEPT = 1, IS_DIRECTORY = true, NODE_TAG = new contactTagObj() { nodeType = NodeInteractType.Set } });
            returnVal.Add(new nodeObject() { NODE_NAME = ((int)NodeInteractType.IReceive).ToString(), NODE_TEXT = "파일 수신 목록", NODE_IMGIDX = 0, NODE_DEPT = 1, IS_DIRECTORY = true, NODE_TAG = new contactTagObj() { nodeType = NodeInteractType.Set } });

            // Users from favResult, sndResult and rcvResult are iterated once each, so every
            // favourite, sent and received user gets its nodes. A user node is named by its mail,
            // so that no folder is looked up under it as under the empty name of the roots.
            Parallel.ForEach(favResult.Concat(sndResult).Concat(rcvResult).GroupBy(o => o.CU_IDX).Select(g => g.First()), obj =>
            {
                // Each block below assigns extNodeType afresh rather than OR-ing into it, so a
                // node carries Element plus only its own folder's flag. A user with CU_FAVORITE
                // and CU_ISEND both set yields one node tagged Element|IFavorite and another
                // tagged Element|ISend.
                NodeInteractType extNodeType = NodeInteractType.None;
                if (obj.CU_FAVORITE > 0)
                {
                    extNodeType = NodeInteractType.Element | NodeInteractType.IFavorite;
                    nodeObject node = new nodeObject()
                    {
                        NODE_NAME = obj.CU_MAIL,
                        NODE_TEXT = obj.CU_NAME + " (" + obj.CU_MAIL + ")",
                        NODE_MAIL = obj.CU_MAIL,
                        NODE_DEPT = 2,
                        NODE_IMGIDX = 1,
                        NODE_SUPERNODE = ((int)NodeInteractType.IFavorite).ToString(),
                        IS_DIRECTORY = false,
                        NODE_TAG = new contactTagObj()
                        {
                            CU_IDX = Convert.ToInt32(obj.CU_IDX),
                            mail = obj.CU_MAIL,
                            level = Convert.ToInt32(obj.CU_LEVEL),
                            nodeType = extNodeType
                        }
                    };
                    lock (returnVal)
                    {
                        returnVal.Add(node);
                    }
                }
                if (obj.CU_ISEND > 0)
                {
                    extNodeType = NodeInteractType.Element | NodeInteractType.ISend;
                    nodeObject node = new nodeObject()
                    {
                        NODE_NAME = obj.CU_MAIL,
                        NODE_TEXT = obj.CU_NAME + " (" + obj.CU_MAIL + ")",
                        NODE_MAIL = obj.CU_MAIL,
                        NODE_DEPT = 2,
                        NODE_IMGIDX = 1,
                        NODE_SUPERNODE = ((int)NodeInteractType.ISend).ToString(),
                        IS_DIRECTORY = false,
                        NODE_TAG = new contactTagObj()
                        {
                            CU_IDX = Convert.ToInt32(obj.CU_IDX),
                            mail = obj.CU_MAIL,
                            level = Convert.ToInt32(obj.CU_LEVEL),
                            nodeType = extNodeType
                        }
                    };
                    lock (returnVal)
                    {
                        returnVal.Add(node);
                    }
                }
                if (obj.CU_IRECEIVE > 0)
                {
                    extNodeType = NodeInteractType.Element | NodeInteractType.IReceive;
                    nodeObject node = new nodeObject()
                    {
                        NODE_NAME = obj.CU_MAIL,
                        NODE_TEXT = obj.CU_NAME + " (" + obj.CU_MAIL + ")",
                        NODE_MAIL = obj.CU_MAIL,
                        NODE_DEPT = 2,
                        NODE_IMGIDX = 1,
                        NODE_SUPERNODE = ((int)NodeInteractType.IReceive).ToString(),
                        IS_DIRECTORY = false,
                        NODE_TAG = new contactTagObj()
                        {
                            CU_IDX = Convert.ToInt32(obj.CU_IDX),
                            mail = obj.CU_MAIL,
                            level = Convert.ToInt32(obj.CU_LEVEL),
                            nodeType = extNodeType
                        }
                    };
                    lock (returnVal)
                    {
                        returnVal.Add(node);
                    }
                }
            });

            return returnVal;
        }
        /// <summary>
        /// Returns a flat list of user and group nodes built from all stored rows. Unlike
        /// InitContactView, every node has an empty NODE_NAME and depth 0, and a user's tag carries
        /// all of its interaction flags at once.
        /// </summary>
        public List<nodeObject> lorreBexContactParser(List<tbSqlStruct> _sqlObjectLst)
        {
            List<tbSqlStruct> queryResult = new List<tbSqlStruct>();
            List<nodeObject> returnVal = new List<nodeObject>();
            sqlTool sqlTool = new sqlTool();
            queryResult.AddRange(sqlTool.sendQuery(new tbSqlStruct() { queryType = "selectTB_CONTACTUSER" }));
            queryResult.AddRange(sqlTool.sendQuery(new tbSqlStruct() { queryType = "selectTB_CONTACTGROUP" }));

            Parallel.ForEach(queryResult, obj =>
            {
                if (obj.CU_IDX > 0)
                {
                    // Flags accumulate with bitwise OR. A user with CU_ISEND 1, CU_IRECEIVE 0 and
                    // CU_FAVORITE 1 gets the tag Element|ISend|IFavorite.
                    NodeInteractType extNodeType = NodeInteractType.None;
                    if (obj.CU_ISEND > 0)
                    {
                        extNodeType = extNodeType | NodeInteractType.ISend;
                    }
                    if (obj.CU_IRECEIVE > 0)
                    {
                        extNodeType = extNodeType | NodeInteractType.IReceive;
                    }
                    if (obj.CU_FAVORITE > 0)
                    {
                        extNodeType = extNodeType | NodeInteractType.IFavorite;
                    }
                    nodeObject node = new nodeObject()
                    {
                        NODE_NAME = string.Empty,
                        NODE_TEXT = obj.CU_NAME + " (" + obj.CU_MAIL + ")",
                        NODE_DEPT = 0,
                        NODE_IMGIDX = 2,
                        NODE_SUPERNODE = obj.CU_DEPARTMENTCODE,
                        IS_DIRECTORY = false,
                        NODE_TAG = new contactTagObj()
                        {
                            CU_IDX = Convert.ToInt32(obj.CU_IDX),
                            mail = obj.CU_MAIL,
                            level = Convert.ToInt32(obj.CU_LEVEL),
                            nodeType = NodeInteractType.Element | extNodeType
                        }
                    };
                    lock (returnVal)
                    {
                        returnVal.Add(node);
                    }
                }
                else if (obj.CG_IDX > 0)
                {
                    // Group nodes link to their parent through CG_PARENT_CODE, and their tag type
                    // is always Set, whatever flags the row holds.
                    nodeObject node = new nodeObject()
                    {
                        NODE_NAME = string.Empty,
                        NODE_TEXT = obj.CG_NAME,
                        NODE_DEPT = 0,
                        NODE_IMGIDX = 2,
                        NODE_SUPERNODE = obj.CG_PARENT_CODE,
                        IS_DIRECTORY = true,
                        NODE_TAG = new contactTagObj()
                        {
                            CU_IDX = Convert.ToInt32(obj.CU_IDX),
                            mail = obj.CU_MAIL,
                            level = Convert.ToInt32(obj.CU_LEVEL),
                            nodeType = NodeInteractType.Set
                        }
                    };
                    lock (returnVal)
                    {
                        returnVal.Add(node);
                    }
                }
            });

            return returnVal;
        }

        /// <summary>
        /// Sets one interaction flag on the contact with the given mail, creating the contact first
        /// when it is absent. Only IFavorite, ISend and IReceive set a flag; any other nType still
        /// sends the update, with no flag set. If the mail matches no row even after the insert,
        /// queryResult[0] throws and the error is only logged.
        /// </summary>
        public void InteractContactUpdateProc(string interactMail, NodeInteractType nType)
        {
            try
            {
                tbSqlStruct queryObject = new tbSqlStruct();
                List<tbSqlStruct> queryResult = new List<tbSqlStruct>();
                sqlTool sqlTool = new sqlTool();

                queryResult = sqlTool.sendQuery(new tbSqlStruct()
                {
                    queryType = "selectTB_CONTACTUSER",
                    searchOption = 1,
                    CU_MAIL = interactMail
                });
                // An unknown mail is inserted as a minimal contact, then selected again to get
                // its CU_IDX.
                if(queryResult.Count == 0)
                {
                    sqlTool.sendQuery(new tbSqlStruct()
                    {
                        queryType = "insertTB_CONTACTUSER",
                        searchOption = 1,
                        CU_DEPARTMENT = string.Empty,
                        CU_DEPARTMENTCODE = string.Empty,
                        CU_MAIL = interactMail,
                        CU_LEVEL = 0,
                        CU_LEVELNAME = string.Empty
                    });
                    queryResult = sqlTool.sendQuery(new tbSqlStruct()
                    {
                        queryType = "selectTB_CONTACTUSER",
                        searchOption = 1,
                        CU_MAIL = interactMail
                    });
                }

                // The update carries only the row index and the single flag chosen below, so the
                // columns it touches depend on nType.
                queryObject = new tbSqlStruct()
                {
                    queryType = "updateTB_CONTACTUSER",
                    searchOption = 1,
                    CU_IDX = queryResult[0].CU_IDX
                };

                switch (nType)
                {
                    case NodeInteractType.IFavorite:
                        queryObject.CU_FAVORITE = 1;
                        break;
                    case NodeInteractType.ISend:
                        queryObject.CU_ISEND = 1;
                        break;
                    case NodeInteractType.IReceive:
                        queryObject.CU_IRECEIVE = 1;
                        break;
                }
                sqlTool.sendQuery(queryObject);

            }
            catch (Exception msg)
            {
                Program.g_lorreBexLogger.WriteLine($"[InteractContactUpdateProc] error : {msg.Message}");
            }
        }
        /// <summary>
        /// Records one send of a file by the contact with the given mail, joining that contact's
        /// CU_IDX and the file's FI_IDX in a new sender row. The retrieval and deletion values come
        /// from the record that smartContractTool loads for the file code. If either lookup returns
        /// no rows, [0] throws and no row is inserted.
        /// </summary>
        public void senderUpdateProc(string m_sendermail, string m_fileNameCode)
        {
            try
            {
                sqlTool sqlTool = new sqlTool();
                smartContractTool smartContractTool = new smartContractTool();
                COPYRIGHTAUTH tmpFileInfo = smartContractTool.smartContactLoader(m_fileNameCode);
                List<tbSqlStruct> senderInfo;
                List<tbSqlStruct> tmpUserInfo;

                senderInfo = sqlTool.sendQuery(new tbSqlStruct() {
                    queryType = "selectTB_CONTACTUSER",
                    searchOption = 1,
                    CU_MAIL = m_sendermail
                });
                tmpUserInfo = sqlTool.sendQuery(new tbSqlStruct() {
                    queryType = "selectTB_FILE",
                    searchOption = 1,
                    FI_FILENAMECODE = m_fileNameCode
                });

                sqlTool.sendQuery(new tbSqlStruct() {
                    queryType = "insertTB_FILESENDER",
                    FS_CU_IDX = senderInfo[0].CU_IDX,
                    FS_FI_IDX = tmpUserInfo[0].FI_IDX,
                    FS_SEND_TIME = DateTime.Now.ToString("yyyy-MM-dd-HH:mm"),
                    FS_RCV_STATE = 0,
                    FS_RCV_TIME = "",
                    FS_DEL_FILE = 0,
                    FS_DEL_FILE_TIME = "0000-00-00-00:00",
                    FS_MOD_FILE = 0,
                    FS_MOD_FILE_TIME = "0000-00-00-00:00",
                    FS_RETURN_FILE = (tmpFileInfo.RETRIEVALDATE != "0000-00-00-00:00") ? 1 : 0,
                    FS_RETURN_FILE_TIME = tmpFileInfo.RETRIEVALDATE,
                    FS_DEL_SEND_FILE = (tmpFileInfo.DELDATE != "0000-00-00-00:00") ? 1 : 0,
                    FS_DEL_SEND_FILE_START = tmpFileInfo.DELDATE,
                    FS_DEL_SEND_FILE_END = "0000-00-00-00:00",
                });
            }
            catch (Exception msg)
            {
                Program.g_lorreBexLogger.WriteLine($"[senderUpdateProc] error : {msg.Message}{msg.StackTrace}");
            }
        }
        /// <summary>
        /// The root (level 0) of the file's distribution trace, the sender, when the file has none: the
        /// ledger download adds each send below the row whose CTR_NEXTID is its sender.
        /// </summary>
        public void crTraceUpdateProc(string m_sendermail, string m_fileNameCode)
        {
            try
            {
                sqlTool sqlTool = new sqlTool();
                // Any trace row already joined to this file code ends the method, so a second call
                // for the same file adds nothing.
                if (sqlTool.sendQuery(new tbSqlStruct() { queryType = "selectTB_CRTRACEJoinTB_FILE", searchOption = 1, FI_FILENAMECODE = m_fileNameCode }).Count > 0)
                {
                    return;
                }
                List<tbSqlStruct> fileInfo = sqlTool.sendQuery(new tbSqlStruct() { queryType = "selectTB_FILE", searchOption = 1, FI_FILENAMECODE = m_fileNameCode });
                sqlTool.sendQuery(new tbSqlStruct() {
                    queryType = "insertTB_CRTRACE",
                    CTR_FI_IDX = fileInfo[0].FI_IDX,
                    CTR_COPYRIGHTINFO = m_sendermail,
                    CTR_GROUPID = m_fileNameCode,
                    CTR_SUPERID = "",
                    CTR_LEVEL = 0,
                    CTR_NEXTID = m_sendermail,
                    CTR_ISDEL = 0,
                    CTR_STATE = 0
                });
            }
            catch (Exception msg)
            {
                Program.g_lorreBexLogger.WriteLine($"[crTraceUpdateProc] error : {msg.Message}{msg.StackTrace}");
            }
        }
        /// <summary>
        /// Records the receipt of a file from the given mail. An unknown mail is first inserted as
        /// a contact whose ID, name and mail are all that address. The receiver row joins that
        /// contact's index with the file's index and copies the deletion and retrieval dates, with
        /// flags derived as in senderUpdateProc. An empty mail inserts nothing and only writes a
        /// log line.
        /// </summary>
        public void ReceiverUpdateProc(string m_sendermail, string m_fileNameCode)
        {
            //여기서는 사용자의 메일주소와 파일암호화코드를 이용해서 데이터를 삽입해야 함.
            try
            {
                List<tbSqlStruct> queryResult = new List<tbSqlStruct>();
                List<tbSqlStruct> senderInfo = new List<tbSqlStruct>();
                List<tbSqlStruct> tmpUserInfo = new List<tbSqlStruct>();
                List<tbSqlStruct> distInfo = new List<tbSqlStruct>();
                sqlTool sqlTool = new sqlTool();
                smartContractTool smartContractTool = new smartContractTool();
                COPYRIGHTAUTH tmpFileInfo = smartContractTool.smartContactLoader(m_fileNameCode);

                if (m_sendermail != "")
                {
                    senderInfo = sqlTool.sendQuery(new tbSqlStruct() { 
                        queryType = "selectTB_CONTACTUSER",
                        searchOption = 1,
                        CU_MAIL = m_sendermail
                    });
                    if (senderInfo.Count() == 0)
                    {
                        sqlTool.sendQuery(new tbSqlStruct() {
                            queryType = "insertTB_CONTACTUSER",
                            searchOption = 1,
                            CU_EU_ID = m_sendermail,
                            CU_MAIL = m_sendermail,
                            CU_NAME = m_sendermail
                        });
                    }
                    // This select runs every time, so it also returns a row inserted just above.
                    senderInfo = sqlTool.sendQuery(new tbSqlStruct()
                    {
                        queryType = "selectTB_CONTACTUSER",
                        searchOption = 1,
                        CU_MAIL = m_sendermail
                    });
                    tmpUserInfo = sqlTool.sendQuery(new tbSqlStruct()
                    {
                        queryType = "selectTB_FILE",
                        searchOption = 1,
                        FI_FILENAMECODE = m_fileNameCode
                    });

                    sqlTool.sendQuery(new tbSqlStruct() {
                        queryType = "insertTB_FILERECEIVER",
                        FR_CU_IDX = senderInfo[0].CU_IDX,
                        FR_FI_IDX = tmpUserInfo[0].FI_IDX,
                        FR_RCV_DEL_FILE = (tmpFileInfo.DELDATE != "0000-00-00-00:00") ? 1 : 0,
                        FR_RCV_DEL_DATE = tmpFileInfo.DELDATE,
                        FR_RCV_RETURN_FILE = (tmpFileInfo.RETRIEVALDATE != "0000-00-00-00:00") ? 1 : 0,
                        FR_RCV_RETURNE_DATE = tmpFileInfo.RETRIEVALDATE,
                        FR_DEL_DATE = "0000-00-00-00:00",
                    });
                }
                else
                {
                    Program.g_lorreBexLogger.WriteLine($"[ReceiverUpdateProc] 전송한 사용자 이메일이 없어서 오류가 발생함  ");
                }
            }
            catch (Exception msg)
            {
                Program.g_lorreBexLogger.WriteLine($"[ReceiverUpdateProc] error : {msg.Message}{msg.StackTrace}");
            }

        }
        /// <summary>
        /// Entry point for the contact sync: it joins host and port, then runs GetContactsFromNode,
        /// and stores new rows only when that did not return -1. Insert failures are caught and
        /// logged inside InsertContactsWithParallel.
        /// </summary>
        public void UpdateContactView()
        {
            try
            {
                string serverAddr = $"{m_eforkServerIp}:{m_eforkServerPort}";
                if (GetContactsFromNode(serverAddr, out List<tbSqlStruct> arr_userData, out List<tbSqlStruct> arr_deptData) < 0)
                {
                    return;
                }
                //상세 파싱/DB.Table Ins
                InsertContactsWithParallel(arr_userData, arr_deptData);
            }
            catch (Exception msg)
            {
                Program.g_lorreBexLogger.WriteLine($"왜 안되는 걸까? {msg.Message}{msg.StackTrace}");
            }
        }
    }
}
