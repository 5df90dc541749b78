using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Xml.Serialization;
using lorreBex.dataStruct;

namespace quadaLio
{
    partial class quadaLioServer
    {
        /// <summary>
        /// query : "ready" → tbSqlStruct(queryType = sqliteTool 메소드 이름)
        ///         [LIKE 검색만 : "ready" → 글자 수, "ready" → Base64 길이, "ready" → Base64 검색어]
        ///         → 결과 XML 크기 → "ready" → XML (UTF-16, List&lt;tbSqlStruct&gt;)
        /// </summary>
        private void query(NetworkStream stream)
        {
            writeText(stream, "ready");
            tbSqlStruct sqlData = readStruct<tbSqlStruct>(stream);

            string searchKeyword = string.Empty;
            if (sqlData.queryType == "searchTB_FILENAMEWhereLike" || sqlData.queryType == "searchTB_DI_DIRNAMEWhereLike")
            {
                writeText(stream, "ready");
                readText(stream);
                writeText(stream, "ready");
                int encodedLength = Convert.ToInt32(readText(stream));
                writeText(stream, "ready");
                byte[] encodedKeyword = readExact(stream, encodedLength);
                searchKeyword = Encoding.UTF8.GetString(Convert.FromBase64String(Encoding.UTF8.GetString(encodedKeyword)));
            }

            List<tbSqlStruct> result = runQuery(sqlData, searchKeyword);

            XmlSerializer serializer = new XmlSerializer(typeof(List<tbSqlStruct>));
            string xmlStr;
            using (StringWriter writer = new StringWriter())
            {
                serializer.Serialize(writer, result);
                xmlStr = writer.ToString();
            }
            byte[] xmlBytes = Encoding.Unicode.GetBytes(xmlStr);

            writeText(stream, xmlBytes.Length.ToString());
            readText(stream);
            writeBytes(stream, xmlBytes);
        }

        /// <summary>
        /// queryType 과 같은 이름의 sqliteTool 메소드를 실행한다. 숫자 결과는 returnVal 에 담는다.
        /// </summary>
        public static List<tbSqlStruct> runQuery(tbSqlStruct sqlData, string searchKeyword)
        {
            List<tbSqlStruct> result = new List<tbSqlStruct>();

            MethodInfo method = typeof(tool.sqliteTool).GetMethod(sqlData.queryType, BindingFlags.Public | BindingFlags.Instance);
            if (method == null)
            {
                Program.g_lorreBexLogger.WriteLine("[query] 없는 queryType : " + sqlData.queryType);
                result.Add(new tbSqlStruct() { returnVal = -1 });
                return result;
            }

            ParameterInfo[] parameters = method.GetParameters();
            object[] callArgs = new object[parameters.Length];
            for (int i = 0; i < parameters.Length; i++)
            {
                if (parameters[i].ParameterType == typeof(tbSqlStruct))
                {
                    callArgs[i] = sqlData;
                }
                else if (parameters[i].ParameterType == typeof(string))
                {
                    callArgs[i] = searchKeyword;
                }
                else
                {
                    Program.g_lorreBexLogger.WriteLine("[query] 지원하지 않는 인자 : " + sqlData.queryType);
                    result.Add(new tbSqlStruct() { returnVal = -1 });
                    return result;
                }
            }

            object returnObj = method.Invoke(Program.g_sqliteTool, callArgs);

            if (returnObj is List<tbSqlStruct> list)
            {
                result = list;
            }
            else if (returnObj is int || returnObj is long)
            {
                result.Add(new tbSqlStruct() { returnVal = Convert.ToInt64(returnObj) });
            }

            return result;
        }
    }
}
