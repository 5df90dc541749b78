using System;
using System.IO;
using System.Text;
using ExcelDataReader;

namespace quadaLio.tool
{
    internal partial class Utils
    {
        /// <summary>
        /// xls / xlsx / csv : every cell of every sheet, cells separated by a comma and rows by a
        /// line break, then the same detectors as the other readers.
        /// </summary>
        public String ReadExcelData(String strFilepath)
        {
            String strFileData = String.Empty;
            try
            {
                Program.g_lorreBexLogger.WriteLine("ReadExcelData Start");
                using (FileStream stream = File.Open(strFilepath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    ExcelReaderConfiguration configuration = new ExcelReaderConfiguration() { FallbackEncoding = Encoding.UTF8 };
                    using (IExcelDataReader reader = Path.GetExtension(strFilepath).ToLower().Contains("csv") ? ExcelReaderFactory.CreateCsvReader(stream, configuration) : ExcelReaderFactory.CreateReader(stream, configuration))
                    {
                        do
                        {
                            while (reader.Read())
                            {
                                for (int i = 0; i < reader.FieldCount; i++)
                                {
                                    strFileData += reader.GetValue(i) + ",";
                                }
                                strFileData += Environment.NewLine;
                            }
                        } while (reader.NextResult());
                    }
                }
            }
            catch (Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("[ERROR] ReadExcelData Exception : " + e.Message);
            }

            return GetFindInfo(strFileData);
        }
    }
}
