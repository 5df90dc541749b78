using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using lorreBex.dataStruct;
using lorreBex.tool;


namespace lorreBex
{
    class lorreBexFolderAddWorker
    {
        // SQL 전용 툴 가져오기
        sqlTool m_sqlTool = new sqlTool();
        // lorreBex 지원 서버 제어 도구
        quadaLioControllTool m_quadaLioControllTool = new quadaLioControllTool();

        // 입력한 폴더 경로 
        string m_folderPath = string.Empty;
        //상위 폴더 깊이
        int m_parentDepth = 0;

        // 찾은 폴더 List
        List<tbSqlStruct> m_returnList = new List<tbSqlStruct>();
        // 입력한 지정 폴더와 그 하위 폴더들 정보
        List<tbSqlStruct> m_inputFolderList = new List<tbSqlStruct>();
        // 폴더 트리 구조
        List<tbSqlStruct> m_selectDirectoryList = new List<tbSqlStruct>();

        // Thread 생성 확인용
        static bool mythreadCreateOK = false;

        public void folderInput(string m_selectFolderPath, int m_DI_IDX)
        {

            // 선택한 폴더의 DI_IDX 값 가져오기
            ipcStruct i_return = m_quadaLioControllTool.folderInput(m_selectFolderPath, m_DI_IDX);

            // 선택한 폴더의 정보 가져오기
            tbSqlStruct selectFolderDirInfo = new tbSqlStruct();
            selectFolderDirInfo.queryType = "selectTB_DIRECTORY";
            selectFolderDirInfo.searchOption = 1;
            selectFolderDirInfo.DI_IDX = i_return.DI_IDX;
            m_returnList = m_sqlTool.sendQuery(selectFolderDirInfo, "");
            // Assumes the server-returned DI_IDX matches at least one row. Row 0 is the selected
            // folder itself and is the first entry of the folder list.
            m_inputFolderList.Add(m_returnList[0]);
            // 전체 폴더 트리 구조 가져오기
            tbSqlStruct treeQuery = new tbSqlStruct();
            treeQuery.queryType = "selectTB_DIRECTORY";
            // With no filter set, this loads the whole directory table, and subfolders are then
            // resolved in memory.
            m_selectDirectoryList = m_sqlTool.sendQuery(treeQuery, "");
            // 선택한 폴더의 하위 폴더들 가져오기
            getInputFolderInfo(int.Parse(m_returnList[0].DI_IDX.ToString()));
            // 매개변수로 지정한 폴더에 있는 모든 파일 리스트 가져오기
            List<FileInfo> m_getFileList = getCurrentPathFileList(m_selectFolderPath, isValidFile);
            // 선택한 폴더 경로 
            m_folderPath = m_selectFolderPath;
            // 선택한 폴더 깊이
            m_parentDepth = int.Parse(m_returnList[0].DI_LEVEL.ToString());

            // FileList 이동
            fileListMoveWork(m_getFileList);
            Program.g_loadingStartCheck = false;

        }// End folderInput



        /// <summary>
        /// 입력한 폴더의 하위 폴더들 정보 가져오기
        /// </summary>
        public void getInputFolderInfo(int m_parentDI_IDX)
        {
            // 디렉토리의 하위 리스트를 가져온다.
            List<tbSqlStruct> m_tempList = new List<tbSqlStruct>();
            try
            {
                m_tempList = m_selectDirectoryList.Where(x => x.DI_SUPER_IDX == m_parentDI_IDX).ToList();
                // 리스트에 추가
                m_inputFolderList.AddRange(m_tempList);
                // 하위 폴더 정보 가져오기 (없을 때 까지 재귀호출)
                for (int i = 0; i < m_tempList.Count; i++)
                {
                    // Depth-first recursion adds every descendant of the selected folder. It stops
                    // at folders with no children.
                    getInputFolderInfo(int.Parse(m_tempList[i].DI_IDX.ToString()));
                }
            }
            catch (Exception ex)
            {
                // On failure the list keeps whatever was added before the exception.
                Program.g_lorreBexLogger.WriteLine($"상위 폴더 정보 가져오기 오류{ex.Message}{ex.StackTrace}");
            }
        }


        /// <summary>
        /// input files
        /// </summary>
        /// <param name="m_getFileList"></param>
        public void fileListMoveWork(List<FileInfo> m_getFileList)
        {
            int m_fileCount = m_getFileList.Count;

            // The inner foreach visits every file once and brings the count to zero, so the outer
            // loop runs one pass. With an empty list it never runs.
            while (m_fileCount > 0)
            {
                foreach (FileInfo m_file in m_getFileList)
                {
                    mythreadCreateOK = false;
                    Thread m_fileMover = new Thread(fileMoveWorker);
                    m_fileMover.Start(m_file);

                    // Thread tid 등록
                    var tid = m_fileMover.ManagedThreadId;
                    // The worker removes this id from the map when it finishes. Registration
                    // happens after Start, so a very short worker may try to remove the id before
                    // it is added here.
                    Program.g_tidMap.Add(tid, m_file);


                    // Block until the new worker has bumped the shared thread counter, so the
                    // limit check below sees this worker. The flag is static and was reset before
                    // Start, so the flag set by the previous worker cannot release this wait.
                    while (!mythreadCreateOK)
                    {
                        Thread.Sleep(1000);
                    }

                    // At the limit, wait for the worker just started to finish before starting the
                    // next one. Below the limit, the next file starts at once.
                    if (Program.g_workThreadCounter >= Program.g_maxThreadCounter)
                    {
                        while (m_fileMover.IsAlive)
                        {
                            Thread.Sleep(1000);
                        }
                    }
                    m_fileCount--;
                }
            }
        }
        /// <summary>
        /// Thread 입력 Woker 
        /// </summary>
        /// <returns></returns>
        public void fileMoveWorker(object m_fileobj)
        {
            // 이 스레드의 tid 가져오기
            var tid = Thread.CurrentThread.ManagedThreadId;

            // 작업 스레드 개수 추가
            Program.g_workThreadCounter++;

            // 스레드 생성 확인
            mythreadCreateOK = true;

            // The parameter is object because Thread passes its start argument untyped. It is
            // always the FileInfo given to Start.
            FileInfo m_file = (FileInfo)m_fileobj;
            string filePath = m_file.FullName;
            
            // 부모 폴더 명 뽑기
            string m_parentFolderFullName = Path.GetDirectoryName(filePath);
            // Only the immediate parent folder name is used to find the target repository folder.
            string m_parentFolderName = Path.GetFileName(m_parentFolderFullName);

            // 해당 파일이 지정한 폴더로 부터 몇 단계의 깊이 인지 가져오기
            int m_addWorkDepth = GetFileFolderPathDepth(filePath, m_folderPath);
            // 입력한 폴더 깊이 + 해당 파일 깊이
            int parentFilDepth = m_parentDepth + m_addWorkDepth;
            

            // 부모 폴더 정보 찾기
            tbSqlStruct parentFolder = m_inputFolderList.FirstOrDefault(x => x.DI_DIRNAME == m_parentFolderName && x.DI_LEVEL == parentFilDepth);
            

            // 파일 넣기
            try
            {
                // If no folder matched by name and level, parentFolder is null. The exception is
                // caught and logged below, and the file is skipped.
                int tbDirectory_dirIDX = int.Parse(parentFolder.DI_IDX.ToString());
                lorreBex.action.lorrebexFileInputForm inputForm = new action.lorrebexFileInputForm(filePath, tbDirectory_dirIDX);
                
            }
            catch (Exception ex)
            {

                Program.g_lorreBexLogger.WriteLine($"상위 폴더 정보 가져오기 오류{ex.Message}{ex.StackTrace}");

            }

            // 작업 스레드 개수 차감
            Program.g_workThreadCounter--;

            // tid 제거
            Program.g_tidMap.Remove(tid);
        }// End worker method

        /// <summary>
        /// 지정한 경로에 몇 단계 깊이 인지 가져오기
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="basePath"></param>
        /// <returns></returns>
        private static int GetFileFolderPathDepth(string filePath, string basePath)
        {
            // 두 경로의 공통 부분도 제거 (루트 폴더 한단계 깊에 있다는 뜻은 없다)
            string relativePath = filePath.Substring(basePath.Length + 1);

            // 경로에서 . 디렉토리 구분자로 분리하여 한단계 제외
            string[] folders = relativePath.Split(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);

            // 파일명 세고 부모 디렉토리 깊이 까지 계산 했으니, - 1 (루트 부터 지정 경로 부터 1개 증가)
            return folders.Length - 1;
        }

        /// <summary>
        /// 유효한 파일 판별 (존재하고 크기가 0보다 큰 파일)
        /// </summary>
        Func<FileInfo, bool> isValidFile = (File) =>
        {
            // Zero-length files are never imported.
            return File.Exists && File.Length > 0;
        };

        /// <summary>
        /// 지정한 경로의 모든 파일 리스트로 가져오기
        /// </summary>
        /// <param name="folderPath"></param>
        private static List<FileInfo> getCurrentPathFileList(string folderPath, Func<FileInfo, bool> isValidFile)
        {
            // 결과 파일 배열 초기화
            ConcurrentBag<FileInfo> files = new ConcurrentBag<FileInfo>();

            // 시작 폴더 목록 가져오기
            var start = GetStartDirectories(folderPath, files, isValidFile).AsParallel();
            // Two levels of start folders run in parallel, and each result is then walked fully by
            // GetFiles. Files found along the way are added directly to the bag.
            start.ForAll(d =>
            {
                //에러해결 하위로 하나 더 들어갑니다.
                var _dirs = GetStartDirectories(d.FullName, files, isValidFile).AsParallel();
                _dirs.ForAll(dir =>
                {
                    GetFiles(dir.FullName, isValidFile).ForEach(f => files.Add(f));
                });
            });

            // A ConcurrentBag has no defined order, so files are sent in arbitrary order.
            return files.ToList();
        }

        /// <summary>
        /// 특정 폴더 경로에서 자식 없는 하위 폴더로 도달할 때 까지 찾기
        /// </summary>
        /// <param name="folderPath"></param>
        /// <param name="resultFiles"></param>
        /// <returns></returns>
        private static List<DirectoryInfo> GetStartDirectories(string folderPath, ConcurrentBag<FileInfo> resultFiles, Func<FileInfo, bool> isValidFile)
        {
            DirectoryInfo[] dirs = null;
            try
            {
                DirectoryInfo folderDir = new DirectoryInfo(folderPath);
                dirs = folderDir.GetDirectories();

                //현재폴더에 파일이 있으면 추가-  에러해결
                foreach (var f in folderDir.GetFiles())
                    if (isValidFile(f))
                        resultFiles.Add(f);


                // With exactly one child, neither branch returns. The method descends into that
                // child, collecting its files on the way, so a chain of single folders collapses
                // to the first level that branches or ends.
                if (dirs.Length > 1)
                    return new List<DirectoryInfo>(dirs);
                else if (dirs.Length == 0)
                    return new List<DirectoryInfo>();// 자식 폴더 없음. 현재 폴더가 이미 마지막 폴더
            }
            catch (UnauthorizedAccessException)
            {
                return new List<DirectoryInfo>();
            }
            catch (PathTooLongException)
            {
                return new List<DirectoryInfo>();
            }
            catch (DirectoryNotFoundException)
            {
                return new List<DirectoryInfo>();
            }

            // 자식 폴더 있음. 재귀 호출
            return GetStartDirectories(dirs[0].FullName, resultFiles, isValidFile);
        }

        /// <summary>
        /// 특정 경로의 모든 파일 리스트로 가져오기
        /// </summary>
        /// <param name="folderPath"></param>
        /// <param name="isValidFile"></param>
        /// <returns></returns>
        public static List<FileInfo> GetFiles(string folderPath, Func<FileInfo, bool> isValidFile)
        {
            DirectoryInfo dir = null;
            DirectoryInfo[] dirs = null;

            List<FileInfo> results = new List<FileInfo>();

            // 자식 폴더가 없으면 현재 폴더의 파일만 반환
            try
            {
                dir = new DirectoryInfo(folderPath);
                dirs = dir.GetDirectories();
                // A leaf folder returns only its own files. Otherwise children are walked first
                // and the folder's own files are added afterward.
                if (dirs.Length == 0)
                {
                    foreach (var f in dir.GetFiles())
                        if (isValidFile(f))
                            results.Add(f);
                    return results;
                }
            }
            catch (UnauthorizedAccessException)
            {
                // An unreadable or missing folder contributes no files, and no error is raised.
                return new List<FileInfo>();
            }
            catch (PathTooLongException)
            {
                return new List<FileInfo>();
            }
            catch (DirectoryNotFoundException)
            {
                return new List<FileInfo>();
            }

            //재귀 경로 진입
            foreach (var child in dirs)
                results.AddRange(GetFiles(child.FullName, isValidFile));


            //해당 폴더에 파일이 있을 수 있으니, 현재 폴더도 검사
            try
            {
                foreach (var f in dir.GetFiles())
                    if (isValidFile(f))
                        results.Add(f);
            }
            catch (UnauthorizedAccessException) { /* Ignore */ }
            catch (PathTooLongException) { /* Ignore */ }
            catch (DirectoryNotFoundException) { /* Ignore */ }

            return results;
        }
    }// End class lorreBexFolderAddWorker
}
