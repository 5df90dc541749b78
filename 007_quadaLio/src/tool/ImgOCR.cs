/*
 * Runs Tesseract OCR on an image file using Korean and English language data, returning the
 * recognized text with spaces removed, or an empty string after logging if anything fails.
 */
using System;
using Tesseract;

namespace quadaLio.tool
{
    class ImgOCR
    {
        public string ReadImgOCRData(string strImgFilepath)
        {
            string strOCRData = string.Empty;
            // The tessdata folder sits beside the executable, whatever the working directory.
            string tessDataPath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "tessdata");
            try
            {
                // A new engine is created and disposed on every call, so each read pays the cost
                // of loading the language data again.
                using (var engine = new TesseractEngine(tessDataPath, "kor+eng", EngineMode.Default))
                {
                    using (var img = Pix.LoadFromFile(strImgFilepath))
                    {
                        using (var page = engine.Process(img))
                        {
                            // Only ordinary space characters are removed; line breaks and tabs
                            // stay in the result.
                            strOCRData = page.GetText().Replace(" ", string.Empty); ;
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                // The exception is only logged, so the caller gets the initial empty string back.
                Program.g_lorreBexLogger.WriteLine("[ImgOCR(개인정보탐지)]오류: " + exp.Message + exp.StackTrace);
            }
            return strOCRData;
        }
    }
}
