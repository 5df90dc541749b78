using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using quadaLio.dataStruct;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace quadaLio.tool
{
    /// <summary>
    /// Holds only static methods and no fields, so calls share no in-memory state. They coordinate
    /// only through the files and temp paths they read and write.
    /// </summary>
    class blockDataTool
    {
        #region 블록체인 파일및 블록 정보 관련 스트럭트및 함수

        public static void MakeRaiHeader(ref blockRaiStruct_str ref_blockRaiStruct_str, string m_outputFileFullPath)
        {
            #region 이전 파일 삭제
            // This delete sits outside the try, so a failure here goes straight to the caller
            // without a log entry.
            if (File.Exists(m_outputFileFullPath))
            {
                File.Delete(m_outputFileFullPath);
            }
            #endregion

            try
            {
                //스자열형 필드와 int형 필드를 각각 byte 배열로 전환 한다.
                blockRaiStruct_byte useblockRaiStruct_byte = new blockRaiStruct_byte();
                // Each string field is encoded to UTF-8 and cut to its fixed width. An over-long
                // value therefore loses its tail instead of shifting the fields after it.
                BlockRaiHeaderToByteStruct(ref_blockRaiStruct_str, ref useblockRaiStruct_byte);
                byte[] m_headerInfo = structConvertTool.StructToByte(useblockRaiStruct_byte);
                //헤더 생성 원본 저장
                File.WriteAllBytes(m_outputFileFullPath, m_headerInfo);
                //copyrightAuth와 blockHistory 저장
                using (var fs = new FileStream(m_outputFileFullPath, FileMode.Append, FileAccess.Write))
                {
                    // The two variable strings are written in full, with no width limit. Their
                    // lengths live only in the size fields already written in the fixed part.
                    var tmp_copyrightAuth = stringToByte(ref_blockRaiStruct_str.copyrightAuth);
                    var tmp_blockHistory = stringToByte(ref_blockRaiStruct_str.blockHistory);

                    fs.Write(tmp_copyrightAuth, 0, tmp_copyrightAuth.Length);
                    fs.Write(tmp_blockHistory, 0, tmp_blockHistory.Length);
                }
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[MakeRaiHeader] Error : " + ex.Message);
                // The error is logged and then rethrown, so callers see the exception.
                // UpdateBlockHistory turns it into -2, while SeparateRai lets it pass on to its
                // own caller.
                throw;
            }
        }

        //헤더 정보 읽기
        public static long ReadHeader(string m_targetFileFullPath, ref blockRaiStruct_str ref_blockRaiStruct_str)
        {
            //파일이 없을때 반환값
            if (!File.Exists(m_targetFileFullPath))
            {
                // A missing file yields -100, distinct from -1 for a read or parse failure. Any
                // non-negative result is the header's byte length.
                return -100;
            }

            // Stays 0 until both variable strings have been consumed. It is set from lenFileRead
            // only at the end of the using block.
            long m_readHeaderLen = 0;

            try
            {
                //헤더 정보를 담고 있는 기본 byte 배열
                blockRaiStruct_byte useblockRaiStruct_byte = new blockRaiStruct_byte();

                // One stream position is used for the whole parse, so every field must be read in
                // file order.
                using (FileStream rFile = new FileStream(m_targetFileFullPath, FileMode.Open, FileAccess.Read))
                {
                    //한번에 읽을 버퍼 크기 설정
                    int m_readLen = 0;
                    // Chunk size for the variable strings. The largest fixed read, dataName at
                    // 1024 bytes, also fits this buffer.
                    int m_bufferSize = 1024;

                    byte[] m_buffer = new byte[m_bufferSize];

                    long lenFileRead = 0;

                    long m_stringLen = 0;

                    // Clearing before each read means that a short read near the end of the file
                    // leaves zeros, not bytes of the previous field, in the part that BlockCopy
                    // takes.
                    Array.Clear(m_buffer, 0, m_bufferSize);
                    // Fixed fields are read in this exact order and width: 640, 64, 64, 8, 1024,
                    // 64, 64, 8, 8, 8, 8, 64, 8 and 128 bytes, 2160 in total. The order must match
                    // the layout StructToByte gives blockRaiStruct_byte, or every later field is
                    // misaligned.
                    m_readLen = rFile.Read(m_buffer, 0, 640);
                    lenFileRead += m_readLen;
                    // BlockCopy always takes the full field width, whatever m_readLen was, and
                    // relies on the cleared buffer for any missing tail.
                    Buffer.BlockCopy(m_buffer, 0, useblockRaiStruct_byte.copyrightInfo, 0, 640);

                    Array.Clear(m_buffer, 0, m_bufferSize);
                    m_readLen = rFile.Read(m_buffer, 0, 64);
                    lenFileRead += m_readLen;
                    Buffer.BlockCopy(m_buffer, 0, useblockRaiStruct_byte.copyrightHash, 0, 64);

                    Array.Clear(m_buffer, 0, m_bufferSize);
                    m_readLen = rFile.Read(m_buffer, 0, 64);
                    lenFileRead += m_readLen;
                    Buffer.BlockCopy(m_buffer, 0, useblockRaiStruct_byte.edwid, 0, 64);

                    Array.Clear(m_buffer, 0, m_bufferSize);
                    m_readLen = rFile.Read(m_buffer, 0, 8);
                    lenFileRead += m_readLen;
                    Buffer.BlockCopy(m_buffer, 0, useblockRaiStruct_byte.dataSize, 0, 8);

                    Array.Clear(m_buffer, 0, m_bufferSize);
                    m_readLen = rFile.Read(m_buffer, 0, 1024);
                    lenFileRead += m_readLen;
                    Buffer.BlockCopy(m_buffer, 0, useblockRaiStruct_byte.dataName, 0, 1024);

                    Array.Clear(m_buffer, 0, m_bufferSize);
                    m_readLen = rFile.Read(m_buffer, 0, 64);
                    lenFileRead += m_readLen;
                    Buffer.BlockCopy(m_buffer, 0, useblockRaiStruct_byte.dataHash, 0, 64);

                    Array.Clear(m_buffer, 0, m_bufferSize);
                    m_readLen = rFile.Read(m_buffer, 0, 64);
                    lenFileRead += m_readLen;
                    Buffer.BlockCopy(m_buffer, 0, useblockRaiStruct_byte.dataNameCode, 0, 64);

                    Array.Clear(m_buffer, 0, m_bufferSize);
                    m_readLen = rFile.Read(m_buffer, 0, 8);
                    lenFileRead += m_readLen;
                    Buffer.BlockCopy(m_buffer, 0, useblockRaiStruct_byte.headerHash, 0, 8);

                    Array.Clear(m_buffer, 0, m_bufferSize);
                    m_readLen = rFile.Read(m_buffer, 0, 8);
                    lenFileRead += m_readLen;
                    Buffer.BlockCopy(m_buffer, 0, useblockRaiStruct_byte.nonce, 0, 8);

                    Array.Clear(m_buffer, 0, m_bufferSize);
                    m_readLen = rFile.Read(m_buffer, 0, 8);
                    lenFileRead += m_readLen;
                    Buffer.BlockCopy(m_buffer, 0, useblockRaiStruct_byte.copyrightAuthSize, 0, 8);

                    Array.Clear(m_buffer, 0, m_bufferSize);
                    m_readLen = rFile.Read(m_buffer, 0, 8);
                    lenFileRead += m_readLen;
                    Buffer.BlockCopy(m_buffer, 0, useblockRaiStruct_byte.blockHistorySize, 0, 8);

                    Array.Clear(m_buffer, 0, m_bufferSize);
                    m_readLen = rFile.Read(m_buffer, 0, 64);
                    lenFileRead += m_readLen;
                    Buffer.BlockCopy(m_buffer, 0, useblockRaiStruct_byte.blockHash, 0, 64);

                    Array.Clear(m_buffer, 0, m_bufferSize);
                    m_readLen = rFile.Read(m_buffer, 0, 8);
                    lenFileRead += m_readLen;
                    Buffer.BlockCopy(m_buffer, 0, useblockRaiStruct_byte.level, 0, 8);

                    Array.Clear(m_buffer, 0, m_bufferSize);
                    m_readLen = rFile.Read(m_buffer, 0, 128);
                    lenFileRead += m_readLen;
                    Buffer.BlockCopy(m_buffer, 0, useblockRaiStruct_byte.broadcastKey, 0, 128);

                    long lenStrRead = 0;
                    Decoder m_utf8Decoder = Encoding.UTF8.GetDecoder();
                    // The size field holds the length as decimal digits padded with NULs. For
                    // example, "312" followed by five zero bytes gives 312. An all-NUL field trims
                    // to nothing, and the conversion throws, which ends in -1.
                    m_stringLen = Convert.ToInt64(Encoding.UTF8.GetString(useblockRaiStruct_byte.copyrightAuthSize).Trim((char)0x00));

                    // Reads the string in chunks of at most 1024 bytes. With a size of 0, the
                    // first Read asks for 0 bytes, gets 0, and the loop stops after appending
                    // nothing.
                    do
                    {
                        int tmp_bufferSize = m_bufferSize;

                        // Shrinks the last request to what remains, so the read never runs into
                        // the next string. For example, 2500 bytes are read as 1024, 1024 and 452.
                        if (m_stringLen < m_bufferSize)
                        {
                            tmp_bufferSize = (int)m_stringLen;
                        }

                        Array.Clear(m_buffer, 0, m_bufferSize);
                        // Read may return fewer bytes than requested. The remaining count is
                        // reduced by what was actually read, so the loop continues until all of it
                        // is consumed or the file ends.
                        m_readLen = rFile.Read(m_buffer, 0, tmp_bufferSize);
                        lenFileRead += m_readLen;

                        m_stringLen -= m_readLen;

                        // Each chunk is decoded through one stateful decoder, so a character split
                        // across chunks stays whole, and its NULs are trimmed. Only the bytes
                        // actually read are decoded.
                        char[] m_authChars = new char[m_utf8Decoder.GetCharCount(m_buffer, 0, m_readLen)];
                        m_utf8Decoder.GetChars(m_buffer, 0, m_readLen, m_authChars, 0);
                        ref_blockRaiStruct_str.copyrightAuth += new string(m_authChars).Trim((char)0x00);
                        lenStrRead += m_readLen;

                    } while (m_stringLen > 0 && m_readLen > 0);

                    lenStrRead = 0;
                    m_utf8Decoder.Reset();

                    m_stringLen = Convert.ToInt64(Encoding.UTF8.GetString(useblockRaiStruct_byte.blockHistorySize).Trim((char)0x00));

                    do
                    {
                        int tmp_bufferSize = m_bufferSize;

                        if (m_stringLen < m_bufferSize)
                        {
                            tmp_bufferSize = (int)m_stringLen;
                        }

                        Array.Clear(m_buffer, 0, m_bufferSize);
                        m_readLen = rFile.Read(m_buffer, 0, tmp_bufferSize);
                        lenFileRead += m_readLen;

                        m_stringLen -= m_readLen;

                        char[] m_historyChars = new char[m_utf8Decoder.GetCharCount(m_buffer, 0, m_readLen)];
                        m_utf8Decoder.GetChars(m_buffer, 0, m_readLen, m_historyChars, 0);
                        ref_blockRaiStruct_str.blockHistory += new string(m_historyChars).Trim((char)0x00);
                        lenStrRead += m_readLen;

                    } while (m_stringLen > 0 && m_readLen > 0);

                    // Total bytes consumed: 2160 fixed bytes plus both strings, for example 2160 +
                    // 312 + 2500 = 4972. If the file ended early, this counts only what was
                    // actually read.
                    m_readHeaderLen = lenFileRead;
                }

                // Fixed fields are decoded only after both strings were read. If anything above
                // throws, the caller gets -1 and these fields are not filled.
                BlockRaiHeaderToStrStruct(useblockRaiStruct_byte, ref ref_blockRaiStruct_str);
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[ReadHeader] Error : " + ex.Message);
                return -1;
            }

            return m_readHeaderLen;
        }

        public static int AddBlockHistory(string _headerFullPath, string _headerFileName, blockHistoryStruct m_blockHistoryStruct, out JObject m_lastTransData)
        {
            //원본 헤더의 경로를 읽어들임.
            string m_headerFileFullName = _headerFullPath + _headerFileName;

            // Temp directory under the R: root and Program.g_recvTmpPath, resolved by
            // pathTool.MapPath. All calls for the same _headerFileName share one temp file here.
            string m_tmpPath = pathTool.MapPath("R:\\" + Program.g_recvTmpPath + "\\p_Tmp\\AddBlockHistory\\");

            //최종적으로 blockHistory가 작업된 헤더 파일의 절대 경로임
            string m_tmpFileFullName = m_tmpPath + _headerFileName;

            //lashtrans 임시 저장소
            m_lastTransData = new JObject();

            //임시 파일 경로가 없으면 신규 생성.
            if (!Directory.Exists(m_tmpPath))
            {
                // Created on demand; CreateDirectory makes any missing parent directories in the
                // same call.
                Directory.CreateDirectory(m_tmpPath);
            }

            //원본을 작업할 수는 없으니 작업에 앞서, 원본을 작업물 경로로 복사.
            try
            {
                // A leftover temp copy from an earlier call is removed first, because File.Copy
                // without overwrite fails when the target exists.
                if (File.Exists(m_tmpFileFullName))
                {
                    File.Delete(m_tmpFileFullName);
                }
                File.Copy(m_headerFileFullName, m_tmpFileFullName);
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[AddBlockHistory] blockHistory 추가를 위한 파일 임시 저장 실패. " + ex.Message);
                return -1;
            }

            //기존 원본의 블록 정보를 읽음
            blockRaiStruct_str tmp_blockRaiStruct_str = new blockRaiStruct_str();
            // The copy is parsed, not the original; the original header file is only ever read
            // through File.Copy.
            ReadHeader(m_tmpFileFullName, ref tmp_blockRaiStruct_str);

            //blockHistory 수정 시작
            try
            {

                #region 블록 히스토리 추가

                //기존 블록 히스토리를 jobject.jarray 형태로 파싱
                var tard = JObject.Parse(tmp_blockRaiStruct_str.blockHistory);
                // Expects blockHistory to be a JSON object whose "transactions" value is an array,
                // such as {"transactions":[...]}. A missing key makes the indexer return null, and
                // ToString then throws, which ends in -2.
                JArray transactions = JArray.Parse(tard["transactions"].ToString());

                //신규 블록 히스토리에 데이터 등록 후, jobject.jarray에 추가
                m_blockHistoryStruct.filename = tmp_blockRaiStruct_str.dataName;
                m_blockHistoryStruct._copyrightInfo = tmp_blockRaiStruct_str.copyrightInfo;
                // preblockhash takes the _blockhash value the caller placed in
                // m_blockHistoryStruct, before the builder turns the struct into JSON.
                m_blockHistoryStruct.preblockhash = m_blockHistoryStruct._blockhash;


                // This object is both appended to the array and handed back through
                // m_lastTransData.
                JObject m_newBlockHistroy = m_blockHistoryStruct.blockHistoryJObjBuilder();
                transactions.Add(m_newBlockHistroy);

                // The new wrapper holds only "transactions", so any other top-level keys in the
                // old blockHistory are dropped from the rebuilt string.
                JObject jsonTransaction = new JObject();
                jsonTransaction.Add("transactions", transactions);
                #endregion

                //nonce+1
                tmp_blockRaiStruct_str.nonce = (Convert.ToInt64(tmp_blockRaiStruct_str.nonce) + 1).ToString();

                //새로운 블록 히스토리를 문자열로 변환
                tmp_blockRaiStruct_str.blockHistory = jsonTransaction.ToString();

                //전체 블록 정보가 변경 되므로, 크기도 산정 다시 해줌.
                tmp_blockRaiStruct_str.blockHistorySize = Convert.ToString(stringToByte(tmp_blockRaiStruct_str.blockHistory).Length);

                //블록해시 갱신
                tmp_blockRaiStruct_str.blockHash = SHA256ByteToString(getSHA256OfString(tmp_blockRaiStruct_str.blockHistory));

                //임시파일 지운 후, 블록 정보만 따로 추출해서 json 문서를 생성.

                if (File.Exists(m_tmpFileFullName))
                {
                    File.Delete(m_tmpFileFullName);
                }



                // The new entry goes under "transaction" here, while the other overload uses
                // "transactions". Readers must match the overload that produced the object.
                m_lastTransData.Add("copyrightHash", tmp_blockRaiStruct_str.copyrightHash);
                m_lastTransData.Add("transaction", m_newBlockHistroy);
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[AddBlockHistory] Error : " + ex.Message);
                // An empty object is handed back together with -2.
                m_lastTransData = new JObject();
                return -2;
            }

            return 1;
        }

        /// <summary>
        /// Same update as the overload above, but the caller supplies header fields already read
        /// into m_blockRaiStruct_str, so no header file is copied or parsed here. Returns 1 on
        /// success and -2 when the history cannot be parsed or updated.
        /// </summary>
        public static int AddBlockHistory(
            string _headerFullPath, string _headerFileName, string tmp_headerFilePath,
            blockHistoryStruct m_blockHistoryStruct, blockRaiStruct_str m_blockRaiStruct_str,
            out JObject m_lastTransData)
        {
            //원본 헤더의 경로를 읽어들임.
            string m_headerFileFullName = _headerFullPath + _headerFileName;

            //lashtrans 임시 저장소
            m_lastTransData = new JObject();

            //blockHistory 수정 시작
            try
            {

                #region 블록 히스토리 추가

                //기존 블록 히스토리를 jobject.jarray 형태로 파싱
                var tard = JObject.Parse(m_blockRaiStruct_str.blockHistory);
                // Same shape rule as the other overload: blockHistory must be an object with a
                // "transactions" array. Otherwise the method returns -2 with an empty
                // m_lastTransData.
                JArray transactions = JArray.Parse(tard["transactions"].ToString());

                //신규 블록 히스토리에 데이터 등록 후, jobject.jarray에 추가
                m_blockHistoryStruct.filename = m_blockRaiStruct_str.dataName;
                m_blockHistoryStruct._copyrightInfo = m_blockRaiStruct_str.copyrightInfo;
                m_blockHistoryStruct.preblockhash = m_blockHistoryStruct._blockhash;


                JObject m_newBlockHistroy = m_blockHistoryStruct.blockHistoryJObjBuilder();
                transactions.Add(m_newBlockHistroy);

                JObject jsonTransaction = new JObject();
                jsonTransaction.Add("transactions", transactions);
                #endregion

                //nonce+1
                m_blockRaiStruct_str.nonce = (Convert.ToInt64(m_blockRaiStruct_str.nonce) + 1).ToString();

                //새로운 블록 히스토리를 문자열로 변환
                m_blockRaiStruct_str.blockHistory = jsonTransaction.ToString();

                //전체 블록 정보가 변경 되므로, 크기도 산정 다시 해줌.
                m_blockRaiStruct_str.blockHistorySize = Convert.ToString(stringToByte(m_blockRaiStruct_str.blockHistory).Length);

                //블록해시 갱신
                m_blockRaiStruct_str.blockHash = SHA256ByteToString(getSHA256OfString(m_blockRaiStruct_str.blockHistory));

                //임시파일 지운 후, 블록 정보만 따로 추출해서 json 문서를 생성.
                if (File.Exists(tmp_headerFilePath))
                {
                    // The caller's temp file is removed only when the update succeeds. On failure
                    // it is left in place.
                    File.Delete(tmp_headerFilePath);
                }

                m_lastTransData.Add("copyrightHash", m_blockRaiStruct_str.copyrightHash);
                // Keyed "transactions" here, unlike "transaction" in the first overload.
                m_lastTransData.Add("transactions", m_newBlockHistroy);
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[AddBlockHistory] Error : " + ex.Message);
                m_lastTransData = new JObject();
                return -2;
            }

            return 1;
        }

        /// <summary>
        /// Extracts the payload of a rai file into m_dstFilePath by skipping the header length that
        /// ReadHeader reports, then deletes the source. Errors are logged, not thrown.
        /// </summary>
        public static void UnRaiFile(string m_srcFilePath, string m_dstFilePath)
        {
            blockRaiStruct_str tmp_blockRaiStruct_str = new blockRaiStruct_str();
            // If this returns -100, opening the missing file throws. If it returns -1, seeking to
            // a negative offset throws. Either way the catch logs it, no destination file is
            // created, and the source stays.
            long tmp_blockRaiStruct_len = ReadHeader(m_srcFilePath, ref tmp_blockRaiStruct_str);

            //기존 파일이 있으면 삭제
            if (File.Exists(m_dstFilePath))
            {
                File.Delete(m_dstFilePath);
            }

            try
            {
                using (FileStream useRaiFile = new FileStream(m_srcFilePath, FileMode.Open, FileAccess.Read))
                {
                    //복사 할 버퍼 설정 및 전체 소스 파일 크기, 읽은 길이
                    int tmp_copyBufferSize = 1024;
                    byte[] tmp_copyBuffer = new byte[tmp_copyBufferSize];

                    long tmp_src_file_len = useRaiFile.Length;
                    long tmp_src_file_copyedlen = tmp_blockRaiStruct_len;

                    //원본rai 파일에서 헤더에서 원본 파일과 합쳐진 rai 파일의 시작점으로 이동.
                    useRaiFile.Seek(tmp_blockRaiStruct_len, SeekOrigin.Begin);

                    //rai에서 헤더를 제외한 파일 저장
                    using (FileStream dstFile = new FileStream(m_dstFilePath, FileMode.Create))
                    {
                        int tmp_read_size;

                        // Payload size is the file length minus the header length. For example,
                        // 10,000 - 4,972 = 5,028 bytes, copied as four 1024-byte chunks and one of
                        // 932.
                        long tmp_rai_file_size = tmp_src_file_len - tmp_blockRaiStruct_len;

                        do
                        {
                            tmp_read_size = tmp_copyBufferSize;

                            if (tmp_rai_file_size < tmp_copyBufferSize)
                            {
                                tmp_read_size = (int)tmp_rai_file_size;
                            }

                            Array.Clear(tmp_copyBuffer, 0, tmp_copyBufferSize);

                            int m_readLen = useRaiFile.Read(tmp_copyBuffer, 0, tmp_read_size);

                            dstFile.Write(tmp_copyBuffer, 0, m_readLen);
                            tmp_src_file_copyedlen += m_readLen;
                            tmp_rai_file_size -= m_readLen;

                        } while (tmp_rai_file_size > 0);
                    }
                }

                //기존 파일 삭제
                if (File.Exists(m_srcFilePath))
                {
                    // The source is deleted only after both using blocks have closed their
                    // streams, and only if the copy finished without an exception.
                    File.Delete(m_srcFilePath);
                }
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[UnRaiFile] Error : " + ex.Message);
            }
        }

        /// <summary>
        /// Builds a rai file by writing the whole header file and then the whole data file, back to
        /// back, into m_dstFileFullPath; it is the inverse of SeparateRai. Nothing separates the
        /// two parts, so the header file must hold exactly what ReadHeader expects, or the payload
        /// offset comes out wrong. Errors are logged and swallowed, which can leave a partial
        /// destination file.
        /// </summary>
        public static void MakeRaiFile(string m_headerFileFullPath, string m_dataFileFullPath, string m_dstFileFullPath)
        {
            //기존 파일이 있으면 삭제
            if (File.Exists(m_dstFileFullPath))
            {
                File.Delete(m_dstFileFullPath);
            }

            try
            {
                using (FileStream useRaiFile = new FileStream(m_dstFileFullPath, FileMode.Create))
                {
                    //복사 할 버퍼 설정 및 전체 소스 파일 크기, 읽은 길이
                    int tmp_copyBufferSize = 1024;
                    byte[] tmp_copyBuffer = new byte[tmp_copyBufferSize];

                    long tmp_rai_file_copyedlen = 0;

                    using (FileStream headerFile = new FileStream(m_headerFileFullPath, FileMode.Open, FileAccess.Read))
                    {
                        // Copy loop shared by the copy methods: request min(remaining, 1024)
                        // bytes, write exactly the bytes returned, then subtract them. An empty
                        // file asks for 0 bytes on the first pass and stops.
                        long tmp_header_file_size = headerFile.Length;

                        do
                        {
                            int tmp_read_size = tmp_copyBufferSize;

                            if (tmp_header_file_size < tmp_copyBufferSize)
                            {
                                tmp_read_size = (int)tmp_header_file_size;
                            }

                            Array.Clear(tmp_copyBuffer, 0, tmp_copyBufferSize);

                            int m_readLen = headerFile.Read(tmp_copyBuffer, 0, tmp_read_size);

                            useRaiFile.Write(tmp_copyBuffer, 0, m_readLen);
                            tmp_rai_file_copyedlen += m_readLen;
                            tmp_header_file_size -= m_readLen;

                        } while (tmp_header_file_size > 0);
                    }
                    // The data file is appended on the same stream, so its first byte lands at
                    // offset headerFile.Length in the result.
                    using (FileStream dataFile = new FileStream(m_dataFileFullPath, FileMode.Open, FileAccess.Read))
                    {
                        long tmp_data_file_size = dataFile.Length;

                        do
                        {
                            int tmp_read_size = tmp_copyBufferSize;

                            if (tmp_data_file_size < tmp_copyBufferSize)
                            {
                                tmp_read_size = (int)tmp_data_file_size;
                            }

                            Array.Clear(tmp_copyBuffer, 0, tmp_copyBufferSize);

                            int m_readLen = dataFile.Read(tmp_copyBuffer, 0, tmp_read_size);

                            useRaiFile.Write(tmp_copyBuffer, 0, m_readLen);
                            tmp_rai_file_copyedlen += m_readLen;
                            tmp_data_file_size -= m_readLen;

                        } while (tmp_data_file_size > 0);
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[MakeRaiFile] Error : " + ex.Message);
            }
        }

        /// <summary>
        /// Splits a rai file into a header file and a data file, then deletes the rai file. The
        /// header file is not a byte copy: MakeRaiHeader rebuilds it from the parsed fields, with
        /// widths and padding set by BlockRaiHeaderToByteStruct.
        /// </summary>
        public static void SeparateRai(string m_srcFilePath, string m_headerFileFullPath, string m_dataFileFullPath)
        {
            blockRaiStruct_str tmp_blockRaiStruct_str = new blockRaiStruct_str();
            long tmp_blockRaiStruct_len = ReadHeader(m_srcFilePath, ref tmp_blockRaiStruct_str);

            // Called outside the try, so an exception rethrown by MakeRaiHeader leaves SeparateRai
            // before the data file is touched and reaches its caller.
            MakeRaiHeader(ref tmp_blockRaiStruct_str, m_headerFileFullPath);

            //기존 원본 파일 파일이 있으면 삭제
            if (File.Exists(m_dataFileFullPath))
            {
                File.Delete(m_dataFileFullPath);
            }

            try
            {
                using (FileStream useRaiFile = new FileStream(m_srcFilePath, FileMode.Open, FileAccess.Read))
                {
                    //복사 할 버퍼 설정 및 전체 소스 파일, 원본파일 크기, 원본 파일 읽은 길이
                    int tmp_copyBufferSize = 1024;
                    byte[] tmp_copyBuffer = new byte[tmp_copyBufferSize];
                    long tmp_src_file_len = useRaiFile.Length;
                    long tmp_src_file_copyedlen = tmp_blockRaiStruct_len;

                    //원본rai 파일에서 헤더에서 원본 파일과 합쳐진 rai 파일의 시작점으로 이동.
                    useRaiFile.Seek(tmp_blockRaiStruct_len, SeekOrigin.Begin);

                    //원본 파일 저장
                    using (FileStream useDataFile = new FileStream(m_dataFileFullPath, FileMode.Create))
                    {
                        int tmp_read_size;

                        long tmp_rai_file_size = tmp_src_file_len - tmp_blockRaiStruct_len;

                        do
                        {
                            tmp_read_size = tmp_copyBufferSize;

                            if (tmp_rai_file_size < tmp_copyBufferSize)
                            {
                                tmp_read_size = (int)tmp_rai_file_size;
                            }

                            Array.Clear(tmp_copyBuffer, 0, tmp_copyBufferSize);

                            int m_readLen = useRaiFile.Read(tmp_copyBuffer, 0, tmp_read_size);

                            useDataFile.Write(tmp_copyBuffer, 0, m_readLen);
                            tmp_src_file_copyedlen += m_readLen;
                            tmp_rai_file_size -= m_readLen;

                        } while (tmp_rai_file_size > 0);
                    }
                }

                //복제된 RAI 파일은 지움
                if (File.Exists(m_srcFilePath))
                {
                    // Reached only when the copy finished without an exception, so a failed split
                    // keeps the source.
                    File.Delete(m_srcFilePath);
                }
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[SeparateRai] Error : " + ex.Message);
            }
        }

        /// <summary>
        /// Splits a file at byte offset m_sepSize without reading any header: the first m_sepSize
        /// bytes go to the header file, the rest to the data file, and then the source is deleted.
        /// m_sepSize must lie between 0 and the file length. A value of 0 gives an empty header
        /// file and copies the whole file as data.
        /// </summary>
        public static void SeparateRaiBySize(string m_srcFilePath, string m_headerFileFullPath, string m_dataFileFullPath, long m_sepSize)
        {
            //생성 파일이 있으면 미리 삭제
            if (File.Exists(m_headerFileFullPath))
            {
                File.Delete(m_headerFileFullPath);
            }
            //생성 파일이 있으면 미리 삭제
            if (File.Exists(m_dataFileFullPath))
            {
                File.Delete(m_dataFileFullPath);
            }

            try
            {
                using (FileStream useFile = new FileStream(m_srcFilePath, FileMode.Open, FileAccess.Read))
                {
                    //복사 할 버퍼 설정 및 전체 소스 파일, 읽은 길이
                    int tmp_copyBufferSize = 1024;
                    byte[] tmp_copyBuffer = new byte[tmp_copyBufferSize];
                    long tmp_file_len = useFile.Length;
                    long tmp_file_copyedlen = 0;

                    using (FileStream headerFile = new FileStream(m_headerFileFullPath, FileMode.Create))
                    {
                        int tmp_read_size;

                        long tmp_sepSize = m_sepSize;

                        do
                        {
                            tmp_read_size = tmp_copyBufferSize;

                            // Reads stop exactly at the split point, so the second loop starts on
                            // the first payload byte without a Seek.
                            if (tmp_sepSize < tmp_copyBufferSize)
                            {
                                tmp_read_size = (int)tmp_sepSize;
                            }

                            Array.Clear(tmp_copyBuffer, 0, tmp_copyBufferSize);

                            int m_readLen = useFile.Read(tmp_copyBuffer, 0, tmp_read_size);

                            headerFile.Write(tmp_copyBuffer, 0, m_readLen);
                            tmp_file_copyedlen += m_readLen;
                            tmp_sepSize -= m_readLen;

                        } while (tmp_sepSize > 0);
                    }
                    using (FileStream dataFile = new FileStream(m_dataFileFullPath, FileMode.Create))
                    {
                        int tmp_read_size;

                        // Bytes left after the split. For example, a 10,000-byte file split at
                        // 4,972 leaves 5,028.
                        long tmp_sepSize = tmp_file_len - m_sepSize;

                        do
                        {
                            tmp_read_size = tmp_copyBufferSize;

                            if (tmp_sepSize < tmp_copyBufferSize)
                            {
                                tmp_read_size = (int)tmp_sepSize;
                            }

                            Array.Clear(tmp_copyBuffer, 0, tmp_copyBufferSize);

                            int m_readLen = useFile.Read(tmp_copyBuffer, 0, tmp_read_size);

                            dataFile.Write(tmp_copyBuffer, 0, m_readLen);
                            tmp_file_copyedlen += m_readLen;
                            tmp_sepSize -= m_readLen;

                        } while (tmp_sepSize > 0);
                    }
                }

                //기존파일 삭제
                if (File.Exists(m_srcFilePath))
                {
                    File.Delete(m_srcFilePath);
                }
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[SeparateRaiBySize] Error : " + ex.Message);
            }
        }

        /// <summary>
        /// Appends one transaction to a standalone JSON file, not a rai header, at _headerFullPath
        /// + _headerFileName. When the file is missing, it creates the directory and a file holding
        /// an empty "transactions" array. The edit is done on a temp copy, which then replaces the
        /// original. Returns 1 on success, -100 if the new file cannot be created, -1 if the temp
        /// copy fails, and -2 if parsing or replacing fails. The entry is built from
        /// m_blockHistoryStruct as given, with no fields filled from a header.
        /// </summary>
        public static int AddBlockHistory_own(string _headerFullPath, string _headerFileName, blockHistoryStruct m_blockHistoryStruct)
        {
            //파일이 없으면 협업 블록으로 생성
            Directory.CreateDirectory(_headerFullPath);

            string m_headerFileFullName = _headerFullPath + _headerFileName;

            // Same p_Tmp directory that UpdateBlockHistory copies into; this method creates it if
            // it is absent.
            string m_tmpPath = pathTool.MapPath("R:\\" + Program.g_recvTmpPath + "\\p_Tmp\\");

            //최종적으로 blockHistory가 작업된 헤더 파일의 절대 경로임
            string m_tmpFileFullName = m_tmpPath + _headerFileName;

            #region own 파일이 없을 시 신규 생성
            try
            {
                if (!File.Exists(m_headerFileFullName))
                {
                    Program.g_lorreBexLogger.WriteLine("[AddBlockHistory_own] own 파일 없음. 신규 생성 " + m_headerFileFullName);
                    // New own files are written as UTF-16 with Encoding.Unicode, and the rewrite
                    // below keeps that encoding. File.ReadAllText detects it from the byte order
                    // mark.
                    File.WriteAllText(m_headerFileFullName, "{\"transactions\": []}", Encoding.Unicode);
                }
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[AddBlockHistory_own] own 파일 생성 실패 " + ex.Message);
                return -100;
            }

            #endregion

            //원본을 작업할 수는 없으니 작업에 앞서, 원본을 작업물 경로로 복사.
            try
            {
                if (!Directory.Exists(m_tmpPath))
                {
                    Directory.CreateDirectory(m_tmpPath);
                }

                //원본을 작업할 수는 없으니 작업에 앞서, 원본을 작업물 경로로 복사.
                if (File.Exists(m_tmpFileFullName))
                {
                    File.Delete(m_tmpFileFullName);
                }
                File.Copy(m_headerFileFullName, m_tmpFileFullName);
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[AddBlockHistory_own] blockHistory 추가를 위한 파일 임시 저장 실패. " + ex.Message);
                return -1;
            }

            //blockHistory 수정 시작
            try
            {

                #region 블록 히스토리 추가

                //기존 블록 히스토리를 jobject.jarray 형태로 파싱
                JArray transactions = JArray.Parse(JObject.Parse(File.ReadAllText(m_tmpFileFullName))["transactions"].ToString());

                //신규 블록 히스토리에 데이터 등록 후, jobject.jarray에 추가
                JObject m_newBlockHistroy = m_blockHistoryStruct.blockHistoryJObjBuilder();
                // New entries go to the end of the array, so the file keeps transactions in the
                // order they were added.
                transactions.Add(m_newBlockHistroy);

                JObject jsonTransaction = new JObject();
                jsonTransaction.Add("transactions", transactions);

                // Written compact with Formatting.None, unlike the indented ToString() that the
                // rai-header overloads use for blockHistory.
                File.WriteAllText(m_tmpFileFullName, jsonTransaction.ToString(Formatting.None), Encoding.Unicode);
                #endregion

                //임시파일 지운 후, 블록 정보만 따로 추출해서 json 문서를 생성.

                if (File.Exists(m_headerFileFullName))
                {
                    // Between this delete and the copy, only the temp file holds the history.
                    File.Delete(m_headerFileFullName);
                }
                File.Copy(m_tmpFileFullName, m_headerFileFullName);

                if (File.Exists(m_tmpFileFullName))
                {
                    File.Delete(m_tmpFileFullName);
                }
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[AddBlockHistory_own] Error : " + ex.Message + ex.StackTrace);
                // The temp file is left behind on this path. The next call for the same name
                // deletes it before copying.
                return -2;
            }

            return 1;
        }

        /// <summary>
        /// Deep-merges _addBlock into _orgBlock with Json.NET's default merge settings: nested
        /// objects merge recursively, arrays are concatenated, and other values are replaced. For
        /// example, {"transactions":[a]} merged with {"transactions":[b]} gives
        /// {"transactions":[a,b]}. Returns compact JSON, or an empty string if either input cannot
        /// be parsed as a JSON object.
        /// </summary>
        public static string mergeJsonHistory(string _orgBlock, string _addBlock)
        {
            try
            {
                JObject tmp_orgBlockJson = JObject.Parse(_orgBlock);
                JObject tmp_addBlockJson = JObject.Parse(_addBlock);
                // Concatenation keeps duplicates, so merging the same history twice repeats its
                // entries.
                tmp_orgBlockJson.Merge(tmp_addBlockJson);

                return tmp_orgBlockJson.ToString(Formatting.None);
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[mergeJsonHistory] 실패. " + ex.Message);
            }

            return "";
        }

        /// <summary>
        /// Shallow join: each top-level property of _addBlock is added to _orgBlock or replaces the
        /// existing value whole. For example, {"transactions":[a],"x":1} joined with
        /// {"transactions":[b]} gives {"transactions":[b],"x":1}, where mergeJsonHistory would give
        /// [a,b]. Returns compact JSON, or an empty string if parsing fails.
        /// </summary>
        public static string joinJsonHistory(string _orgBlock, string _addBlock)
        {
            try
            {
                JObject tmp_orgBlockJson = JObject.Parse(_orgBlock);

                foreach (JProperty property in JObject.Parse(_addBlock).Properties())
                {
                    if (tmp_orgBlockJson[property.Name] == null)
                        tmp_orgBlockJson.Add(property.Name, property.Value);
                    else
                        tmp_orgBlockJson[property.Name] = property.Value;
                }

                return tmp_orgBlockJson.ToString(Formatting.None);
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[mergeJsonHistory] 실패. " + ex.Message);
            }

            return "";
        }

        /// <summary>
        /// Replaces blockHistory and blockHash in the rai header at _headerFullPath +
        /// _headerFileName with the given values, recomputes blockHistorySize, and rewrites the
        /// header through a temp copy. Nonce and the other fields are written back as read. Returns
        /// 1 on success, -1 if the temp copy fails, and -2 if the header cannot be read or
        /// rewritten.
        /// </summary>
        public static int UpdateBlockHistory(string _headerFullPath, string _headerFileName, string _preBlockHash, string _blockHash, string _blockHistory)
        {
            //원본 헤더의 경로를 읽어들임.
            string m_headerFileFullName = _headerFullPath + _headerFileName;

            //최종적으로 blockHistory가 작업된 헤더 파일의 절대 경로임
            string m_tmpFileFullName = pathTool.MapPath("R:\\" + Program.g_recvTmpPath + "\\p_Tmp\\" + _headerFileName);
            

            //원본을 작업할 수는 없으니 작업에 앞서, 원본을 작업물 경로로 복사.
            try
            {
                // The temp directory is not created here; AddBlockHistory_own creates it. If it is
                // absent, the copy below fails and -1 is returned.
                if (File.Exists(m_tmpFileFullName))
                {
                    File.Delete(m_tmpFileFullName);
                }

                Program.g_lorreBexLogger.WriteLine("[UpdateBlockHistory] m_headerFileFullName : " + m_headerFileFullName);
                Program.g_lorreBexLogger.WriteLine("[UpdateBlockHistory] m_tmpFileFullName : " + m_tmpFileFullName);

                File.Copy(m_headerFileFullName, m_tmpFileFullName);
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[UpdateBlockHistory] blockHistory 추가를 위한 파일 임시 저장 실패. " + ex.Message + ex.StackTrace);
                return -1;
            }

            //기존 원본의 블록 정보를 읽음
            blockRaiStruct_str tmp_blockRaiStruct_str = new blockRaiStruct_str();
            // A failed read leaves the fields unset, so the original is left untouched.
            if (ReadHeader(m_tmpFileFullName, ref tmp_blockRaiStruct_str) < 0)
            {
                return -2;
            }

            //blockHistory 수정 시작
            try
            {
                //새로운 블록 히스토리를 문자열로 변환
                tmp_blockRaiStruct_str.blockHash = _blockHash;
                // The history is stored as given, without parsing. The hash is taken from
                // _blockHash, unlike AddBlockHistory, which derives it from the SHA-256 of the
                // history.
                tmp_blockRaiStruct_str.blockHistory = _blockHistory;

                //전체 블록 정보가 변경 되므로, 크기도 산정 다시 해줌.
                tmp_blockRaiStruct_str.blockHistorySize = Convert.ToString(stringToByte(tmp_blockRaiStruct_str.blockHistory).Length);

                MakeRaiHeader(ref tmp_blockRaiStruct_str, m_tmpFileFullName);

                //임시파일 지운 후, 블록 정보만 따로 추출해서 json 문서를 생성.
                if (File.Exists(m_headerFileFullName))
                {
                    File.Delete(m_headerFileFullName);
                }
                // The original is replaced only after the new header has been fully written to the
                // temp file.
                File.Copy(m_tmpFileFullName, m_headerFileFullName);

                if (File.Exists(m_tmpFileFullName))
                {
                    File.Delete(m_tmpFileFullName);
                }
            }
            catch (Exception ex)
            {
                Program.g_lorreBexLogger.WriteLine("[UpdateBlockHistory] Error : " + ex.Message);
                return -2;
            }

            return 1;
        }
        #endregion

        //blockRaiStruct_str 스트럭트를 blockRaiStruct_byte 스트럭트로 전환함
        public static void BlockRaiHeaderToByteStruct(blockRaiStruct_str m_blockRaiStruct_str, ref blockRaiStruct_byte ref_blockRaiStruct_byte)
        {

            // Every string field must be non-null, because Encoding.UTF8.GetBytes throws on a null
            // string. A partly unset blockRaiStruct_str therefore makes MakeRaiHeader throw.
            byte[] m_copyrightInfo = stringToByte(m_blockRaiStruct_str.copyrightInfo);
            // Copies min(length, width) bytes. Longer values are cut at a byte boundary, possibly
            // inside a multi-byte UTF-8 character, and shorter ones leave the rest of the target
            // array untouched.
            Buffer.BlockCopy(m_copyrightInfo, 0, ref_blockRaiStruct_byte.copyrightInfo, 0, m_copyrightInfo.Length < 640 ? m_copyrightInfo.Length : 640);

            byte[] m_copyrightHash = stringToByte(m_blockRaiStruct_str.copyrightHash);
            Buffer.BlockCopy(m_copyrightHash, 0, ref_blockRaiStruct_byte.copyrightHash, 0, m_copyrightHash.Length < 64 ? m_copyrightHash.Length : 64);

            byte[] m_edwid = stringToByte(m_blockRaiStruct_str.edwid);
            Buffer.BlockCopy(m_edwid, 0, ref_blockRaiStruct_byte.edwid, 0, m_edwid.Length < 64 ? m_edwid.Length : 64);

            // Numeric fields such as dataSize, nonce and the two size fields are stored as decimal
            // text in 8 bytes. Only values up to eight digits (99,999,999) survive intact.
            byte[] m_dataSize = stringToByte(m_blockRaiStruct_str.dataSize);
            Buffer.BlockCopy(m_dataSize, 0, ref_blockRaiStruct_byte.dataSize, 0, m_dataSize.Length < 8 ? m_dataSize.Length : 8);

            byte[] m_dataName = stringToByte(m_blockRaiStruct_str.dataName);
            Buffer.BlockCopy(m_dataName, 0, ref_blockRaiStruct_byte.dataName, 0, m_dataName.Length < 1024 ? m_dataName.Length : 1024);

            byte[] m_dataHash = stringToByte(m_blockRaiStruct_str.dataHash);
            Buffer.BlockCopy(m_dataHash, 0, ref_blockRaiStruct_byte.dataHash, 0, m_dataHash.Length < 64 ? m_dataHash.Length : 64);

            byte[] m_dataNameCode = stringToByte(m_blockRaiStruct_str.dataNameCode);
            Buffer.BlockCopy(m_dataNameCode, 0, ref_blockRaiStruct_byte.dataNameCode, 0, m_dataNameCode.Length < 64 ? m_dataNameCode.Length : 64);

            byte[] m_headerHash = stringToByte(m_blockRaiStruct_str.headerHash);
            Buffer.BlockCopy(m_headerHash, 0, ref_blockRaiStruct_byte.headerHash, 0, m_headerHash.Length < 8 ? m_headerHash.Length : 8);

            byte[] m_nonce = stringToByte(m_blockRaiStruct_str.nonce);
            Buffer.BlockCopy(m_nonce, 0, ref_blockRaiStruct_byte.nonce, 0, m_nonce.Length < 8 ? m_nonce.Length : 8);

            byte[] m_copyrightAuthSize = stringToByte(m_blockRaiStruct_str.copyrightAuthSize);
            Buffer.BlockCopy(m_copyrightAuthSize, 0, ref_blockRaiStruct_byte.copyrightAuthSize, 0, m_copyrightAuthSize.Length < 8 ? m_copyrightAuthSize.Length : 8);

            byte[] m_blockHistorySize = stringToByte(m_blockRaiStruct_str.blockHistorySize);
            Buffer.BlockCopy(m_blockHistorySize, 0, ref_blockRaiStruct_byte.blockHistorySize, 0, m_blockHistorySize.Length < 8 ? m_blockHistorySize.Length : 8);

            // A SHA256ByteToString result is 64 hex characters, which exactly fills the 64-byte
            // blockHash field.
            byte[] m_blockHash = stringToByte(m_blockRaiStruct_str.blockHash);
            Buffer.BlockCopy(m_blockHash, 0, ref_blockRaiStruct_byte.blockHash, 0, m_blockHash.Length < 64 ? m_blockHash.Length : 64);

            byte[] m_level = stringToByte(m_blockRaiStruct_str.level);
            Buffer.BlockCopy(m_level, 0, ref_blockRaiStruct_byte.level, 0, m_level.Length < 8 ? m_level.Length : 8);

            byte[] m_broadcastKey = stringToByte(m_blockRaiStruct_str.broadcastkey);
            Buffer.BlockCopy(m_broadcastKey, 0, ref_blockRaiStruct_byte.broadcastKey, 0, m_broadcastKey.Length < 128 ? m_broadcastKey.Length : 128);
        }

        //byte[] 배열 구조체를 문자열배열로 전환
        public static void BlockRaiHeaderToStrStruct(blockRaiStruct_byte ref_blockRaiStruct_byte, ref blockRaiStruct_str m_blockRaiStruct_str)
        {
            // Trim removes NULs at both ends, so fixed-width padding disappears, and a field of
            // only zero bytes becomes an empty string.
            m_blockRaiStruct_str.copyrightInfo = Convert.ToString(Encoding.UTF8.GetString(ref_blockRaiStruct_byte.copyrightInfo).Trim((char)0x00));
            m_blockRaiStruct_str.copyrightHash = Convert.ToString(Encoding.UTF8.GetString(ref_blockRaiStruct_byte.copyrightHash).Trim((char)0x00));
            m_blockRaiStruct_str.edwid = Convert.ToString(Encoding.UTF8.GetString(ref_blockRaiStruct_byte.edwid).Trim((char)0x00));
            m_blockRaiStruct_str.dataSize = Convert.ToString(Encoding.UTF8.GetString(ref_blockRaiStruct_byte.dataSize).Trim((char)0x00));
            m_blockRaiStruct_str.dataName = Convert.ToString(Encoding.UTF8.GetString(ref_blockRaiStruct_byte.dataName).Trim((char)0x00));
            m_blockRaiStruct_str.dataHash = Convert.ToString(Encoding.UTF8.GetString(ref_blockRaiStruct_byte.dataHash).Trim((char)0x00));
            m_blockRaiStruct_str.dataNameCode = Convert.ToString(Encoding.UTF8.GetString(ref_blockRaiStruct_byte.dataNameCode).Trim((char)0x00));
            m_blockRaiStruct_str.headerHash = Convert.ToString(Encoding.UTF8.GetString(ref_blockRaiStruct_byte.headerHash).Trim((char)0x00));
            m_blockRaiStruct_str.nonce = Convert.ToString(Encoding.UTF8.GetString(ref_blockRaiStruct_byte.nonce).Trim((char)0x00));
            m_blockRaiStruct_str.copyrightAuthSize = Convert.ToString(Encoding.UTF8.GetString(ref_blockRaiStruct_byte.copyrightAuthSize).Trim((char)0x00));
            m_blockRaiStruct_str.blockHistorySize = Convert.ToString(Encoding.UTF8.GetString(ref_blockRaiStruct_byte.blockHistorySize).Trim((char)0x00));
            m_blockRaiStruct_str.blockHash = Convert.ToString(Encoding.UTF8.GetString(ref_blockRaiStruct_byte.blockHash).Trim((char)0x00));
            m_blockRaiStruct_str.level = Convert.ToString(Encoding.UTF8.GetString(ref_blockRaiStruct_byte.level).Trim((char)0x00));
            m_blockRaiStruct_str.broadcastkey = Convert.ToString(Encoding.UTF8.GetString(ref_blockRaiStruct_byte.broadcastKey).Trim((char)0x00));
        }

        //파일에 대한 sha256값을 byte배열로 전환
        public static byte[] getSHA256OfFile(string filepath)
        {
            StringBuilder m_sb = new StringBuilder();

            using (SHA256 mySHA256 = SHA256.Create())
            {
                byte[] byteSHA256;

                // FileShare.ReadWrite lets the hash be taken while other handles have the file
                // open for writing.
                using (FileStream fStream = File.Open(filepath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    byteSHA256 = mySHA256.ComputeHash(fStream);
                }

                return byteSHA256;
            }
        }

        //문자열에 대한 sha256값을 byte배열로 전환
        public static byte[] getSHA256OfString(string target)
        {
            StringBuilder m_sb = new StringBuilder();

            using (SHA256 mySHA256 = SHA256.Create())
            {
                // Hashes the UTF-8 bytes of the string, so the same text gives the same 32-byte
                // digest whatever the platform's default encoding.
                byte[] byteSHA256 = mySHA256.ComputeHash(stringToByte(target));

                return byteSHA256;
            }
        }

        //byte배열 형태의 sha256을 문자열로 전환
        public static string SHA256ByteToString(byte[] m_sha256)
        {
            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < m_sha256.Length; i++)
            {
                // "X2" gives two uppercase hex digits per byte, so 0x0A becomes "0A" and a 32-byte
                // digest becomes 64 characters.
                sb.Append(m_sha256[i].ToString("X2"));
            }

            return sb.ToString();
        }

        //문자열 -> byte배열 변환
        public static byte[] stringToByte(string m_str)
        {
            // Shared by the header writer, the size calculations and the string hash, so all of
            // them count the same UTF-8 bytes.
            return Encoding.UTF8.GetBytes(m_str);
        }

        //length로 입력된 길이 만큼의 문자열을 무작위 생성
        public static string GetRandCharset(int length)
        {
            using (var rng = new RNGCryptoServiceProvider())
            {
                // The byte count is ceil(length * 6 / 8), since each Base64 character carries 6
                // bits. Base64 emits 4 characters per 3 bytes, rounded up, so the result has
                // exactly length characters only when length is a multiple of 4. For example, 8
                // gives 6 bytes and 8 characters, while 10 gives 8 bytes and 12 characters ending
                // in "=". Length 0 returns an empty string.
                var byteList = new byte[(length * 6 + 7) / 8];
                rng.GetBytes(byteList);

                return Convert.ToBase64String(byteList);
            }
        }
    }
}
