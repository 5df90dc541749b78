/*
 * Scans one file for personal identifiers written in Korean formats and returns a labelled text
 * report. SetReadFiles picks a reader from the file extension, and the reader turns the file into
 * plain text. GetFindInfo then runs fourteen pattern detectors over that text on separate threads
 * and joins their findings in a fixed order. Resident, foreign resident, business and card numbers
 * are kept only if their check digit holds. The address detector reads the instance flags
 * g_bFullAddress and g_bIMGFullAddress, which SetReadFiles sets before it calls a reader, so those
 * flags must be in place before GetFindInfo runs.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DocumentFormat.OpenXml.Packaging;

namespace quadaLio.tool
{
    internal partial class Utils
    {
        /// <summary>
        /// One OCR reader is kept for the life of this Utils instance and reused for every image
        /// passed to ReadImgOCRData.
        /// </summary>
        private readonly ImgOCR g_ImgOCR = new ImgOCR();

        private String[] g_strUserSelectRegexArr = new String[0];

        /// <summary>
        /// Chooses which address pattern GetAdressResult uses. When true, it needs province or
        /// city, district and street parts; when false, it accepts a shorter neighbourhood or
        /// street form. SetReadFiles overwrites it on every call.
        /// </summary>
        private Boolean g_bFullAddress = true;
        /// <summary>
        /// Set only when SetReadFiles routes an image. It swaps the full address pattern for one
        /// that needs no whitespace between the address parts.
        /// </summary>
        private Boolean g_bIMGFullAddress = false;

        /// <summary>
        /// Patterns handed to SetReadFiles are stored here. A call that passes null leaves the
        /// previous list in place.
        /// </summary>
        private List<String> g_strUserSelectRegexList = new List<String>();

        /// <summary>
        /// Win32 call that returns the id of the thread that created the window and writes the
        /// owning process id to lpdwProcessId.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll", SetLastError = true)]
        private static extern uint GetWindowThreadProcessId(IntPtr hWnd, out uint lpdwProcessId);

        /// <summary>
        /// Entry point for scanning a file. It sets the address flags, picks a reader by extension
        /// and returns that reader's report through OutTxtResult. OutTxtResult is empty when the
        /// extension is not recognised.
        /// </summary>
        public void SetReadFiles(String strFilepath, out String OutTxtResult, Boolean bFullAdress = true, List<String> list = null)
        {
            Program.g_lorreBexLogger.WriteLine("SetReadFiles(개인정보탐지) Start");
            // Only a non-null list replaces the stored patterns, so callers that omit the argument
            // keep the earlier selection.
            if (list != null)
            {
                g_strUserSelectRegexList = list;
            }

            g_bFullAddress = bFullAdress;
            // Reset on every call so that the image-only address pattern from an earlier image
            // scan does not carry over to a document.
            g_bIMGFullAddress = false;
            OutTxtResult = String.Empty;
            String[] strTxtArr = { "txt", "ini", "log", "html", "jsp", "php", "json", "xml"};
            String[] strExcelArr = { "xls", "xlsx", "csv" };
            String[] strWordArr = { "doc", "docx"};
            String[] strPowerArr = { "ppt", "pptx" };
            String[] strPdfArr = { "pdf" };
            String[] strHwpArr = { "hwp", "hwpx" };
            String[] strImgArr = { "jpeg", "jpg", "png", "bmp", "gif", "tif", "tiff" };

            // GetExtension includes the leading dot, for example ".xlsx", and returns an empty
            // string for a name with no extension, which falls through to the unsupported branch.
            String strExtension = Path.GetExtension(strFilepath);

            // Matching uses Contains rather than equality, so ".xlsx" matches "xls", ".docx"
            // matches "doc" and ".tiff" matches "tif". The branches are tested in order, so a text
            // extension is checked before any other family.
            if (strTxtArr.Any(Data => strExtension.ToLower().Contains(Data)))
            {
                OutTxtResult = ReadTxtData(strFilepath);
            }
            else if (strExcelArr.Any(Data => strExtension.ToLower().Contains(Data)))
            {
                OutTxtResult = ReadExcelData(strFilepath);
            }
            else if (strWordArr.Any(Data => strExtension.ToLower().Contains(Data)))
            {
                OutTxtResult = ReadWordData(strFilepath);
            }
            else if (strPowerArr.Any(Data => strExtension.ToLower().Contains(Data)))
            {
                OutTxtResult = ReadPptData(strFilepath);
            }
            else if (strPdfArr.Any(Data => strExtension.ToLower().Contains(Data)))
            {
                OutTxtResult = ReadPdfData(strFilepath);
            }
            else if (strHwpArr.Any(Data => strExtension.ToLower().Contains(Data)))
            {
            }
            else if(strImgArr.Any(Data => strExtension.ToLower().Contains(Data)))
            {
                // Set just before the OCR read so that the detector threads started inside
                // ReadImgOCRData see the image address pattern.
                g_bIMGFullAddress = true;
                OutTxtResult = ReadImgOCRData(strFilepath);
            }
            else
            {
                Program.g_lorreBexLogger.WriteLine("지원하지 않는 형식의 파일 입니다.");
            }
        }

        /// <summary>
        /// Reads the file as UTF-8 lines and runs the detectors on them. It returns an empty
        /// string, not a report, when the file does not exist or reading throws.
        /// </summary>
        public String ReadTxtData(String strFilepath)
        {
            String strFileData = String.Empty;

            try
            {
                Program.g_lorreBexLogger.WriteLine("ReadTxtData Start");
                if (File.Exists(strFilepath))
                {

                    // ReadLines streams the file, and each line gets Environment.NewLine back, so
                    // line-based patterns still see line breaks.
                    foreach (String data in File.ReadLines(strFilepath, Encoding.UTF8))
                    {
                        strFileData += data + Environment.NewLine;
                    }

                    // The report is built only when the file exists. A missing path skips to the
                    // empty return below.
                    return GetFindInfo(strFileData);
                }
            }
            catch (Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("[ERROR] ReadTxtData Exception : " + e.Message);
            }
            // Reached when the file is missing or an exception was logged; callers get "" instead
            // of a report with zero counts.
            return "";
        }

        /// <summary>
        /// Collects the text of every paragraph in the document body. Even if opening fails, the
        /// detectors still run on whatever text was gathered, possibly none, so the caller gets a
        /// report with zero counts rather than an empty string.
        /// </summary>
        public String ReadWordData(String strFilepath)
        {

            String strFileData = String.Empty;

            try
            {
                Program.g_lorreBexLogger.WriteLine("ReadWordData Start");

                // The document is opened read-only (Open XML, .docx) so the scan never changes the
                // user's file. Each paragraph ends a line, as in the text Word copies.
                using (WordprocessingDocument doc = WordprocessingDocument.Open(strFilepath, false))
                {
                    foreach (DocumentFormat.OpenXml.Wordprocessing.Paragraph paragraph in doc.MainDocumentPart.Document.Body.Descendants<DocumentFormat.OpenXml.Wordprocessing.Paragraph>())
                    {
                        strFileData += paragraph.InnerText + Environment.NewLine;
                    }
                }
            }
            catch (Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("[ERROR] ReadWordData Exception : " + e.Message);
            }
            
            // Runs outside the try block, so a failed open still yields a full report.
            return GetFindInfo(strFileData);
        }

        /// <summary>
        /// Gathers text from each slide's shapes and runs the detectors on it. As with the Word
        /// reader, a failure still returns a report built from the text collected so far.
        /// </summary>
        public String ReadPptData(String strFilepath)
        {
            String strFileData = String.Empty;
            try
            {
                Program.g_lorreBexLogger.WriteLine("ReadPptData Start");

                using (PresentationDocument presentation = PresentationDocument.Open(strFilepath, false))
                {
                    PresentationPart presentationPart = presentation.PresentationPart;
                    // Slides in show order, then the shapes of each slide that hold text.
                    foreach (DocumentFormat.OpenXml.Presentation.SlideId slideId in presentationPart.Presentation.SlideIdList.Elements<DocumentFormat.OpenXml.Presentation.SlideId>())
                    {
                        SlidePart slidePart = (SlidePart)presentationPart.GetPartById(slideId.RelationshipId);
                        // Elements returns direct children only, so only shapes placed directly in
                        // the slide's shape tree are read.
                        foreach (DocumentFormat.OpenXml.Presentation.Shape shape in slidePart.Slide.CommonSlideData.ShapeTree.Elements<DocumentFormat.OpenXml.Presentation.Shape>())
                        {
                            if (shape.TextBody != null)
                            {
                                // Paragraphs inside one shape are joined with a carriage return,
                                // and each non-empty shape ends with a comma. For example, two
                                // shapes holding "A" and "B" give "A,B,".
                                String text = String.Join("\r", shape.TextBody.Elements<DocumentFormat.OpenXml.Drawing.Paragraph>().Select(paragraph => paragraph.InnerText));
                                if (text.Length > 0)
                                {
                                    strFileData += text + ",";
                                }
                            }
                        }
                    }
                }

                // Writes the collected slide text to the console before detection.
                Console.WriteLine(strFileData);
            }
            catch (Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("[ERROR] ReadPptData Exception : " + e.Message);
            }

            return GetFindInfo(strFileData);
        }

        /// <summary>
        /// Extracts the text of every page through Docnet and runs the detectors on it. Pages are
        /// concatenated in page order with no separator, so the end of one page runs straight into
        /// the start of the next.
        /// </summary>
        public String ReadPdfData(String strFilepath)
        {
            String strFileData = String.Empty;
            try
            {
                Program.g_lorreBexLogger.WriteLine("ReadPdfData Start");
                using (Docnet.Core.Readers.IDocReader reader = Docnet.Core.DocLib.Instance.GetDocReader(strFilepath, new Docnet.Core.Models.PageDimensions()))
                {
                    // The page count is read on each pass. Each page reader is disposed before the
                    // next one is opened.
                    for (int i = 0; i < reader.GetPageCount(); ++i)
                    {
                        using (Docnet.Core.Readers.IPageReader page = reader.GetPageReader(i))
                        {
                            strFileData += page.GetText();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("[ERROR] ReadPdfData Exception : " + e.Message);
            }
            return GetFindInfo(strFileData);
        }

        /// <summary>
        /// Runs the detectors directly on the string it receives. The argument is treated as text
        /// content, not as a path.
        /// </summary>
        public String ReadHwpData(String strFileData)
        {

            return GetFindInfo(strFileData);
        }

        /// <summary>
        /// Despite the parameter name, the argument is the image path handed to the OCR reader. The
        /// recognised text goes through the same detectors; an OCR failure is logged, and an
        /// empty-text report is returned.
        /// </summary>
        public String ReadImgOCRData(String strFileData)
        {
            String strResult = String.Empty;
            try
            {
                Program.g_lorreBexLogger.WriteLine("ReadImgOCRData Start");
                // Delegates to the shared ImgOCR instance, so concurrent calls on one Utils object
                // share that reader.
                strResult = g_ImgOCR.ReadImgOCRData(strFileData);
            }
            catch (Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("[ERROR] ReadImgOCRData Exception : " + e.Message);
            }

            return GetFindInfo(strResult);
        }


        /// <summary>
        /// Releases a COM runtime wrapper and then forces a garbage collection. Any release error
        /// is rethrown after the finally block has run.
        /// </summary>
        private static void ReleaseObject(object obj)
        {
            try
            {
                if (obj != null)
                {

                    Marshal.ReleaseComObject(obj);
                    obj = null;
                }
            }
            catch (Exception)
            {
                obj = null;
                throw;
            }
            finally
            {
                // Runs whether or not the release succeeded, so the collection is attempted even
                // when an exception propagates.
                GC.Collect();
            }
        }

        /// <summary>
        /// Builds the detection report for a block of text. Null input returns null, and so does
        /// any exception outside the detectors. Otherwise it returns fourteen labelled lines, each
        /// holding one detector's matches and count.
        /// </summary>
        public String GetFindInfo(String strInputTxt)
        {
            try
            {
                if (null == strInputTxt)
                    return null;

                // Replaces anything between angle brackets with a space, lazily and across
                // newlines. Markup from html, xml, jsp or php files is removed so that tags
                // neither hide nor fake matches. For example, "<b>x</b>" becomes " x ".
                strInputTxt = Regex.Replace(strInputTxt, "<(.|\\n)*?>", " ");

                String strFindInfo = string.Empty;

                String strRRNResult = String.Empty;
                String strDriverResult = String.Empty;
                String strCarNumResult = String.Empty;
                String strPhoneNumResult = String.Empty;
                String strEmailResult = String.Empty;
                String strAddressResult = String.Empty;
                String strPassportResult = String.Empty;
                String strBankNumResult = String.Empty;
                String strCreditCardNumResult = String.Empty;
                String strHealthCareResult = String.Empty;
                String strNotKoreanResult = String.Empty;
                String strBusinessNumResult = String.Empty;
                String strSoldierNumResult = String.Empty;
                String strAgeResult = String.Empty;

                // Each lambda writes its result into a captured local. The threads share
                // strInputTxt and this instance's address flags, and none of them writes shared
                // state, so they can run at the same time.
                Thread thdRRN = new Thread(() => { strRRNResult = GetRRNResult(strInputTxt); });
                Thread thdDriver = new Thread(() => { strDriverResult = GetDriverLicenseResult(strInputTxt); });
                Thread thdCar = new Thread(() => { strCarNumResult = GetCarNumResult(strInputTxt); });
                Thread thdPhone = new Thread(() => { strPhoneNumResult = GetPhoneNumResult(strInputTxt); });
                Thread thdMail = new Thread(() => { strEmailResult = GetEmailResult(strInputTxt); });
                Thread thdAdress = new Thread(() => { strAddressResult = GetAdressResult(strInputTxt); });
                Thread thdPassport = new Thread(() => { strPassportResult = GetPassportResult(strInputTxt); });
                Thread thdBank = new Thread(() => { strBankNumResult = GetBankNumResult(strInputTxt); });
                Thread thdCredit = new Thread(() => { strCreditCardNumResult = GetCreditCardNumResult(strInputTxt); });
                Thread thdHealth = new Thread(() => { strHealthCareResult = GetHealthCareResult(strInputTxt); });
                Thread thdKorean = new Thread(() => { strNotKoreanResult = GetNotKoreanResult(strInputTxt); });
                Thread thdBusiness = new Thread(() => { strBusinessNumResult = GetBusinessNumResult(strInputTxt); });
                Thread thdSoldier = new Thread(() => { strSoldierNumResult = GetSoldierNumResult(strInputTxt); });
                Thread thdAge = new Thread(() => { strAgeResult = GetAgeResult(strInputTxt); });

                // Background threads do not keep the process alive if the application exits while
                // a scan is running.
                thdRRN.IsBackground = true;
                thdDriver.IsBackground = true;
                thdCar.IsBackground = true;
                thdPhone.IsBackground = true;
                thdMail.IsBackground = true;
                thdAdress.IsBackground = true;
                thdPassport.IsBackground = true;
                thdBank.IsBackground = true;
                thdCredit.IsBackground = true;
                thdHealth.IsBackground = true;
                thdKorean.IsBackground = true;
                thdBusiness.IsBackground = true;
                thdSoldier.IsBackground = true;
                thdAge.IsBackground = true;

                Program.g_lorreBexLogger.WriteLine("GetFindInfo Thread Start");

                thdRRN.Start();
                thdDriver.Start();
                thdCar.Start();
                thdPhone.Start();
                thdMail.Start();
                thdAdress.Start();
                thdPassport.Start();
                thdBank.Start();
                thdCredit.Start();
                thdHealth.Start();
                thdKorean.Start();
                thdBusiness.Start();
                thdSoldier.Start();
                thdAge.Start();

                // The results are read once every detector has finished.
                foreach (Thread thd in new[] { thdRRN, thdDriver, thdCar, thdPhone, thdMail, thdAdress, thdPassport, thdBank, thdCredit, thdHealth, thdKorean, thdBusiness, thdSoldier, thdAge })
                {
                    thd.Join();
                }

                // The report order is fixed here and does not depend on which thread finished
                // first. Each line is label, result string, newline.
                strFindInfo += "주민등록번호 : " + strRRNResult + Environment.NewLine;
                strFindInfo += "운전먼허번호 : " + strDriverResult + Environment.NewLine;
                strFindInfo += "자동차번호 : " + strCarNumResult + Environment.NewLine;
                strFindInfo += "전화번호 : " + strPhoneNumResult + Environment.NewLine;
                strFindInfo += "E-Mail : " + strEmailResult + Environment.NewLine;
                strFindInfo += "주소 : " + strAddressResult + Environment.NewLine;
                strFindInfo += "여권번호 : " + strPassportResult + Environment.NewLine;
                strFindInfo += "계좌번호 : " + strBankNumResult + Environment.NewLine;
                strFindInfo += "신용카드번호 : " + strCreditCardNumResult + Environment.NewLine;
                strFindInfo += "건강보험증번호 : " + strHealthCareResult + Environment.NewLine;
                strFindInfo += "외국인등록번호 : " + strNotKoreanResult + Environment.NewLine;
                strFindInfo += "사업자등록번호 : " + strBusinessNumResult + Environment.NewLine;
                strFindInfo += "군번 : " + strSoldierNumResult + Environment.NewLine;
                strFindInfo += "나이 : " + strAgeResult + Environment.NewLine;

                Program.g_lorreBexLogger.WriteLine("GetFindInfo End");
                Program.g_lorreBexLogger.WriteLine("-----------------------------------------------------------------------------------------------");

                // Each detector catches its own exceptions, so one failing pattern still leaves a
                // line with the matches it found before failing.
                return strFindInfo;
            }
            catch (Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("[ERROR] GetFindInfo Exception : " + e.Message);
            }

            // Reached only when an exception escapes the tag replacement, thread creation or
            // report building.
            return null;
        }

        /// <summary>
        /// Applies each user-supplied pattern in list order and pools all matches under one count.
        /// An invalid pattern, a null list or non-string input throws inside the try, so the
        /// remaining patterns are skipped and the partial result is returned.
        /// </summary>
        public String GetUserSelectRegexResult(Object strInputTxt, List<String> list)
        {
            String strResult = string.Empty;
            int intCount = 0;
            try
            {
                Program.g_lorreBexLogger.WriteLine("GetUserSelectRegexResult Start");
                String strFileData = (String)strInputTxt;

                for (int i = 0; i < list.Count(); i++)
                {
                    // A new Regex is built for each pattern on every call, so the patterns are
                    // re-parsed on every call.
                    Regex reg = new Regex(list[i]);
                    foreach (Match sTemp in reg.Matches(strFileData))
                    {
                        strResult += sTemp.Value + " / ";
                        intCount++;
                    }

                }

            }
            catch (Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("[ERROR] GetUserSelectRegexResult Exception : " + e.Message);
            }

            // Shared result format: each match followed by " / ", then the count in parentheses.
            // For example, matches "a" and "b" give "a / b / ( 총 2 개 )", and no match gives "( 총 0
            // 개 )".
            if (strResult != String.Empty)
                return strResult + "( 총 " + intCount.ToString("D") + " 개" + " )";
            else
                return strResult + "( 총 0 개" + " )";

        }

        /// <summary>
        /// Finds resident registration number candidates and keeps only those whose check digit
        /// passes IsAvailableRRN.
        /// </summary>
        public String GetRRNResult(Object strInputTxt)
        {
            String strResult = string.Empty;
            int intCount = 0;
            try
            {
                Program.g_lorreBexLogger.WriteLine("GetRRNResult Start");
                String strFileData = (String)strInputTxt;
                // Six digits, a space, comma or hyphen with an optional extra hyphen, then a digit
                // from 1 to 4 and six more digits.
                Regex reg = new Regex(@"(\d{6}[ ,-]-?[1-4]\d{6})");

                foreach (Match sTemp in reg.Matches(strFileData))
                {
                    // The regex fixes only the shape. The weighted checksum drops candidates such
                    // as arbitrary 13-digit sequences.
                    if (IsAvailableRRN(sTemp.Value))
                    {
                        strResult += sTemp.Value + " / ";
                        intCount++;
                    }
                }

            }
            catch(Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("[ERROR] GetRRNResult Exception : " + e.Message);
            }

            if (strResult != String.Empty)
                return strResult + "( 총 " + intCount.ToString("D") + " 개" + " )";
            else
                return strResult + "( 총 0 개" + " )";
            
        }

        /// <summary>
        /// Lists driver licence number candidates by pattern alone, with no checksum.
        /// </summary>
        public String GetDriverLicenseResult(Object strInputTxt)
        {

            String strResult = string.Empty;
            int intCount = 0;
            try
            {
                Program.g_lorreBexLogger.WriteLine("GetDriverLicenseResult Start");
                String strFileData = (String)strInputTxt;
                // Two digits starting with 1 or 2, then groups of 2, 6 and 2 digits separated by
                // hyphens. The leading lookbehind stops a match from starting inside a longer run
                // of digits.
                Regex reg = new Regex("(?<!\\d)([1-2]{1}[0-9]{1}-\\d{2}-\\d{6}-\\d{2}[(?=\\s)|(?!-)|(?<!\\d)])");

                foreach (Match sTemp in reg.Matches(strFileData))
                {
                    strResult += sTemp.Value + " / ";
                    intCount++;
                }

            }
            catch (Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("[ERROR] GetDriverLicenseResult Exception : " + e.Message);
            }

            if (strResult != String.Empty)
                return strResult + "( 총 " + intCount.ToString("D") + " 개" + " )";
            else
                return strResult + "( 총 0 개" + " )";
            
        }

        /// <summary>
        /// Lists vehicle plate candidates by pattern alone.
        /// </summary>
        public String GetCarNumResult(Object strInputTxt)
        {
            String strResult = string.Empty;
            int intCount = 0;
            try
            {

                Program.g_lorreBexLogger.WriteLine("GetCarNumResult Start");
                String strFileData = (String)strInputTxt;
                // The first alternative is two digits, one Hangul syllable, optional whitespace
                // and four digits. The second starts with two characters from the listed set, then
                // one or two digits, a Hangul syllable and four digits.
                Regex reg = new Regex("(([0-9]{2}[가-힣]{1}[\\s]?[0-9]{4}|[서울|부산|대구|인천|광주|대전|울산|경기|강원|충북|충남|전북|전남|경북|경남|제주]{2}[\\s]?[0-9]{1,2}[가-힣]{1}[0-9]{4}))");

                foreach (Match sTemp in reg.Matches(strFileData))
                {
                    strResult += sTemp.Value + " / ";
                    intCount++;
                }
                
            }
            catch (Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("[ERROR] GetCarNumResult Exception : " + e.Message);
            }

            if (strResult != String.Empty)
                return strResult + "( 총 " + intCount.ToString("D") + " 개" + " )";
            else
                return strResult + "( 총 0 개" + " )";
            
        }

        /// <summary>
        /// Lists telephone number candidates by pattern alone; every match counts, with no
        /// validation.
        /// </summary>
        public String GetPhoneNumResult(Object strInputTxt)
        {

            String strResult = string.Empty;
            int intCount = 0;
            try
            {
                Program.g_lorreBexLogger.WriteLine("GetPhoneNumResult Start");
                String strFileData = (String)strInputTxt;
                // Four alternatives cover mobile numbers, short numbers, the 02 area code and
                // other area codes. The (?<!\d) lookbehinds keep a match from starting in the
                // middle of a longer digit run. Landline alternatives also accept ')', whitespace,
                // a non-breaking space or a comma after the area code.
                Regex reg = new Regex(
                    @"(?<!\d)(01{1}[0]{1}[-]-?[0-9]{3,4}[-]-?[0-9]{4}|[157|158|159]\d{1}}[-]-?[0-9]{4})" +
                    @"|(?<!\d)(156|157|158|159)[6-9]{1}[-]-?[0-9]{4}" + 
                    @"|(?<!\d)[0]{1}[2]{1}[),\s\u00A0,-]-?[0-9]{3,4}[-]-?[0-9]{4}" +
                    @"| (?<!\d)[0]{1}[31|32|33|41|42|43|44|51|52|53|54|55|61|62|63|64]{2}[),\s\u00A0,-]-?[0-9]{3,4}[-]-?[0-9]{4}");

                foreach (Match sTemp in reg.Matches(strFileData))
                {
                    strResult += sTemp.Value + " / ";
                    intCount++;
                }
            }
            catch (Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("[ERROR] GetPhoneNumResult Exception : " + e.Message);
            }

            if (strResult != String.Empty)
                return strResult + "( 총 " + intCount.ToString("D") + " 개" + " )";
            else
                return strResult + "( 총 0 개" + " )";

        }

        /// <summary>
        /// Lists e-mail address candidates by pattern alone.
        /// </summary>
        public String GetEmailResult(Object strInputTxt)
        {

            String strResult = string.Empty;
            int intCount = 0;
            try
            {
                Program.g_lorreBexLogger.WriteLine("GetEmailResult Start");
                String strFileData = (String)strInputTxt;
                // The character classes are lower case only, and no IgnoreCase option is given, so
                // upper-case letters in an address end or break a match.
                Regex reg = new Regex(@"[a-z0-9!#$%&'*+/=?^_`{|}~-]+(?:\.[a-z0-9!#$%&'*+/=?^_`{|}~-]+)*@(?:[a-z0-9](?:[a-z0-9-]*[a-z0-9])?\.)+[a-z0-9](?:[a-z0-9-]*[a-z0-9])?");

                foreach (Match sTemp in reg.Matches(strFileData))
                {
                    strResult += sTemp.Value + " / ";
                    intCount++;
                }

            }
            catch (Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("[ERROR] GetEmailResult Exception : " + e.Message);
            }

            if (strResult != String.Empty)
                return strResult + "( 총 " + intCount.ToString("D") + " 개" + " )";
            else
                return strResult + "( 총 0 개" + " )";

        }

        /// <summary>
        /// Lists address candidates using the pattern chosen by g_bFullAddress and
        /// g_bIMGFullAddress. Because it reads instance flags, its result depends on the last
        /// SetReadFiles call on this object.
        /// </summary>
        public String GetAdressResult(Object strInputTxt)
        {
            String strSameTxt = string.Empty;
            String strAdress = string.Empty;

            String strResult = string.Empty;
            int intCount = 0;
            try
            {
                Program.g_lorreBexLogger.WriteLine("GetAdressResult Start");
                String strFileData = (String)strInputTxt;

                // Full mode needs an optional province or city word ending in 도 or 시, then a word
                // ending in 시, 군 or 구, then a word ending in 읍, 동, 로 or 길, followed by digits or
                // hyphens.
                if (g_bFullAddress)
                {
                    // The image variant drops the whitespace between the parts, so the words may
                    // run together.
                    if (g_bIMGFullAddress)
                        strAdress = @"((([가-힣A-Za-z·\d~\-\.]+(도|시)))([가-힣A-Za-z·\d~\-\.]+(시|군|구))([가-힣A-Za-z·\d~\-\.]+(읍|동|로|길))[\d-]+)";
                    else
                        strAdress = @"((([가-힣A-Za-z·\d~\-\.]+(도|시)\s)|\s)([가-힣A-Za-z·\d~\-\.]+(시|군|구)\s)([가-힣A-Za-z·\d~\-\.]+(읍|동|로|길)(\s|\d))[\d-]+)";

                }
                else
                {
                    // Short mode accepts a word ending in 읍 or 동 followed by a number, or a word
                    // of two or more characters ending in 로 or 길 followed by any one character and
                    // digits.
                    strAdress = @"(([가-힣A-Za-z·\d~\-\.]+(읍|동)(\s|\d))[\d-]+)|(([가-힣A-Za-z·\d~\-\.]+(읍|동)(\s|\d))[\d][^시]+)|(([가-힣A-Za-z·\d~\-\.]{2,}(로|길).[\d]+))";
                }
                Regex reg = new Regex(strAdress);


                foreach (Match sTemp in reg.Matches(strFileData))
                {
                    strResult += sTemp.Value + " / ";
                    intCount++;
                }

            }
            catch (Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("[ERROR] GetAdressResult Exception : " + e.Message);
            }

            if (strResult != String.Empty)
                return strResult + "( 총 " + intCount.ToString("D") + " 개" + " )";
            else
                return strResult + "( 총 0 개" + " )";

        }

        /// <summary>
        /// Lists age or birth-year expressions by pattern alone.
        /// </summary>
        public String GetAgeResult(Object strInputTxt)
        {

            String strResult = string.Empty;
            int intCount = 0;
            try
            {
                Program.g_lorreBexLogger.WriteLine("GetAgeResult Start");
                String strFileData = (String)strInputTxt;
                // One to four digits directly followed by one of the suffixes 년생, 월생, 살 or 세. For
                // example, "30세" matches and "30 세" does not.
                Regex reg = new Regex(@"(\d{1,4}(년생|월생|살|세))");

                foreach (Match sTemp in reg.Matches(strFileData))
                {
                    strResult += sTemp.Value + " / ";
                    intCount++;
                }

            }
            catch (Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("[ERROR] GetAgeResult Exception : " + e.Message);
            }

            if (strResult != String.Empty)
                return strResult + "( 총 " + intCount.ToString("D") + " 개" + " )";
            else
                return strResult + "( 총 0 개" + " )";

        }
        /// <summary>
        /// Lists passport number candidates by pattern alone.
        /// </summary>
        public String GetPassportResult(Object strInputTxt)
        {

            String strResult = string.Empty;
            int intCount = 0;
            try
            {
                Program.g_lorreBexLogger.WriteLine("GetPassportResult Start");
                String strFileData = (String)strInputTxt;
                // The first two alternatives need a non-alphanumeric character on both sides.
                // Because the lookbehind needs a character before the match, a number at the very
                // start or end of the text is not found by them. The third alternative has no such
                // boundary.
                Regex reg = new Regex(@"(?<=[^0-9a-zA-Z])([M|S|R|O|D|m|s|r|o|d][0-9]{8})(?=[^0-9a-zA-Z])" +
                    @"|(?<=[^0-9a-zA-Z])([a-zA-Z]{2}[0-9]{7})(?=[^0-9a-zA-Z])" +
                    @"|([M|S|R|O|D|m|s|r|o|d]{1}\d{3}[a-zA-Z]{1})\d{4}");

                foreach (Match sTemp in reg.Matches(strFileData))
                {
                    strResult += sTemp.Value + " / ";
                    intCount++;
                }

            }
            catch (Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("[ERROR] GetPassportResult Exception : " + e.Message);
            }

            if (strResult != String.Empty)
                return strResult + "( 총 " + intCount.ToString("D") + " 개" + " )";
            else
                return strResult + "( 총 0 개" + " )";
            
        }

        /// <summary>
        /// Lists bank account candidates by pattern alone.
        /// </summary>
        public String GetBankNumResult(Object strInputTxt)
        {

            String strResult = string.Empty;
            int intCount = 0;
            try
            {
                Program.g_lorreBexLogger.WriteLine("GetBankNumResult Start");
                String strFileData = (String)strInputTxt;
                // Twelve hyphenated digit-group layouts are tried in order. Each is guarded by
                // (?<!-) so it cannot start right after a hyphen. The first matching layout at a
                // position wins.
                Regex reg = new Regex(@"((?<!-)[0-9]{3,4}\-[0-9]{2,3}\-[0-9]{6,7}[(?=\s)|(?!-)])" +
                    @"|((?<!-)[0-9]{4}\-[0-9]{4}\-[0-9]{4}[(?=\s)|(?!-)])" +
                    @"|((?<!-)[0-9]{6}\-[0-9]{2}\-[0-9]{6}[(?=\s)|(?!-)])" +
                    @"|((?<!-)[0-9]{4}\-[0-9]{2,3}\-[0-9]{6,7}[(?=\s)|(?!-)])" +
                    @"|((?<!-)[0-9]{3}\-[0-9]{6}\-[0-9]{5}[(?=\s)|(?!-)])" +
                    @"|((?<!-)[0-9]{3}\-[0-9]{8}\-[0-9]{3}[(?=\s)|(?!-)])" +
                    @"|((?<!-)[0-9]{3}\-[0-9]{2}\-[0-9]{6}\-[0-9]{3}[(?=\s)|(?!-)])" +
                    @"|((?<!-)[0-9]{4}\-[0-9]{4}\-[0-9]{4}\-[0-9]{1}[(?=\s)|(?!-)])" +
                    @"|((?<!-)[0-9]{4}\-[0-9]{3}\-[0-9]{1}\-[0-9]{1}[(?=\s)|(?!-)])" +
                    @"|((?<!-)[0-9]{3}\-[0-9]{4}\-[0-9]{4}\-[0-9]{2}[(?=\s)|(?!-)])" +
                    @"|((?<!-)[0-9]{3}\-[0-9]{6,7}\-[0-9]{1,2}\-[0-9]{3}[(?=\s)|(?!-)])" +
                    @"|((?<!-)[0-9]{3}\-[0-9]{6}\-[0-9]{2}\-[0-9]{3}[(?=\s)|(?!-)])");

                foreach (Match sTemp in reg.Matches(strFileData))
                {
                    strResult += sTemp.Value + " / ";
                    intCount++;
                }

            }
            catch (Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("[ERROR] GetBankNumResult Exception : " + e.Message);
            }

            if (strResult != String.Empty)
                return strResult + "( 총 " + intCount.ToString("D") + " 개" + " )";
            else
                return strResult + "( 총 0 개" + " )";
            
        }

        /// <summary>
        /// Finds four groups of four hyphenated digits and keeps those passing the Luhn test in
        /// IsAvailableCardNum. The start log line reuses the bank label.
        /// </summary>
        public String GetCreditCardNumResult(Object strInputTxt)
        {

            String strResult = string.Empty;
            int intCount = 0;
            try
            {
                Program.g_lorreBexLogger.WriteLine("GetBankNumResult Start");
                String strFileData = (String)strInputTxt;
                // Only the hyphenated form is matched; sixteen digits with spaces or no separators
                // are not found.
                Regex reg = new Regex(@"([0-9]{4}\-[0-9]{4}\-[0-9]{4}\-[0-9]{4})");

                foreach (Match sTemp in reg.Matches(strFileData))
                {
                    // Candidates that look like card numbers but fail the checksum are dropped and
                    // not counted.
                    if (IsAvailableCardNum(sTemp.Value))
                    {
                        strResult += sTemp.Value + " / ";
                        intCount++;
                    }
                }

            }
            catch (Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("[ERROR] GetCreditCardNumResult Exception : " + e.Message);
            }

            if (strResult != String.Empty)
                return strResult + "( 총 " + intCount.ToString("D") + " 개" + " )";
            else
                return strResult + "( 총 0 개" + " )";

        }

        /// <summary>
        /// Lists health insurance number candidates by pattern alone.
        /// </summary>
        public String GetHealthCareResult(Object strInputTxt)
        {

            String strResult = string.Empty;
            int intCount = 0;
            try
            {
                Program.g_lorreBexLogger.WriteLine("GetHealthCareResult Start");
                String strFileData = (String)strInputTxt;
                // Eleven digits not starting with 0, followed by a character that is neither a
                // digit nor a letter.
                Regex reg = new Regex(@"([1-9]\d{10})(?=[^0-9a-zA-Z])[(?=\s)]");

                foreach (Match sTemp in reg.Matches(strFileData))
                {
                    strResult += sTemp.Value + " / ";
                    intCount++;
                }

            }
            catch (Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("[ERROR] GetHealthCareResult Exception : " + e.Message);
            }

            if (strResult != String.Empty)
                return strResult + "( 총 " + intCount.ToString("D") + " 개" + " )";
            else
                return strResult + "( 총 0 개" + " )";

        }

        /// <summary>
        /// Finds foreign registration number candidates and keeps those passing
        /// IsAvailableNotKorean. The start log line reuses the health-care label.
        /// </summary>
        public String GetNotKoreanResult(Object strInputTxt)
        {

            String strResult = string.Empty;
            int intCount = 0;
            try
            {
                Program.g_lorreBexLogger.WriteLine("GetHealthCareResult Start");
                String strFileData = (String)strInputTxt;
                // A date-like block (month tens digit 0 or 1, day tens digit 0 to 3), an optional
                // separator, then a digit from 5 to 8 and six more digits. The candidate must be
                // surrounded by non-alphanumeric characters.
                Regex reg = new Regex(@"(?<=[^0-9a-zA-Z])([0-9][0-9][01][0-9][0-3][0-9][\s-:\.]?)([5-8]\d{6})(?=[^0-9a-zA-Z])");

                foreach (Match sTemp in reg.Matches(strFileData))
                {
                    // Only candidates that pass the checksum are added to the result and counted.
                    if (IsAvailableNotKorean(sTemp.Value))
                    {
                        strResult += sTemp.Value + " / ";
                        intCount++;
                    }
                }

            }
            catch (Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("[ERROR] GetNotKoreanResult Exception : " + e.Message);
            }

            if (strResult != String.Empty)
                return strResult + "( 총 " + intCount.ToString("D") + " 개" + " )";
            else
                return strResult + "( 총 0 개" + " )";

        }

        /// <summary>
        /// Finds business registration number candidates in the 3-2-5 hyphenated layout and keeps
        /// those passing IsAvailableBusinessNum.
        /// </summary>
        public String GetBusinessNumResult(Object strInputTxt)
        {

            String strResult = string.Empty;
            int intCount = 0;
            try
            {
                Program.g_lorreBexLogger.WriteLine("GetBusinessNumResult Start");
                String strFileData = (String)strInputTxt;
                // The match always holds ten digits and two hyphens, so the check below gets a
                // valid length.
                Regex reg = new Regex(@"(\d{3}-\d{2}-\d{5})");

                foreach (Match sTemp in reg.Matches(strFileData))
                {
                    if (IsAvailableBusinessNum(sTemp.Value))
                    {
                        strResult += sTemp.Value + " / ";
                        intCount++;
                    }
                }

            }
            catch (Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("[ERROR] GetBusinessNumResult Exception : " + e.Message);
            }

            if (strResult != String.Empty)
                return strResult + "( 총 " + intCount.ToString("D") + " 개" + " )";
            else
                return strResult + "( 총 0 개" + " )";

        }

        /// <summary>
        /// Lists military service number candidates by pattern alone.
        /// </summary>
        public String GetSoldierNumResult(Object strInputTxt)
        {

            String strResult = string.Empty;
            int intCount = 0;
            try
            {
                Program.g_lorreBexLogger.WriteLine("GetSoldierNumResult Start");
                String strFileData = (String)strInputTxt;
                // Two digits, a hyphen, a digit from the first class, a digit from the second
                // class and six more digits.
                Regex reg = new Regex(@"([0-9]{2}(-)[1|3|5|7]{1}[0|1|2|3|6]{1}[0-9]{6})");

                foreach (Match sTemp in reg.Matches(strFileData))
                {
                    strResult += sTemp.Value + " / ";
                    intCount++;
                }

            }
            catch (Exception e)
            {
                Program.g_lorreBexLogger.WriteLine("[ERROR] GetSoldierNumResult Exception : " + e.Message);
            }

            if (strResult != String.Empty)
                return strResult + "( 총 " + intCount.ToString("D") + " 개" + " )";
            else
                return strResult + "( 총 0 개" + " )";

        }

        /// <summary>
        /// Validates a resident registration number by its check digit after removing spaces and
        /// hyphens. Anything not exactly 13 characters, or with a non-numeric character in the
        /// first twelve, is rejected.
        /// </summary>
        public Boolean IsAvailableRRN(String RRN)
        {

            // Only spaces and hyphens are stripped, so any other separator leaves 14 characters
            // and fails the length test.
            RRN = RRN.Replace(" ", "");
            RRN = RRN.Replace("-", "");

            // Guarantees that indexes 0 to 12 exist for the loop and the last-digit comparison.
            if (RRN.Length != 13)
                return false;

            // 각 자릿수에 숫자(2, 3, 4, 5, 6, 7, 8, 9, 2, 3, 4, 5) 곱해져서 11이 넘으면 11로 나누고 계산
            Int32 total = 0;
            for (int i = 0; i < RRN.Length - 1; i++)
            {
                char cTemp = RRN[i];
                if (!char.IsNumber(cTemp))
                    return false;

                if (i < RRN.Length)
                {
                    total += Int32.Parse(cTemp.ToString()) * (i % 8 + 2);
                }

            }
            // Check digit = (11 - total mod 11) mod 10. For example, total 100 gives 100 mod 11 =
            // 1, then 11 - 1 = 10, then 10 mod 10 = 0, so the 13th digit must be 0.
            Int32 resultTemp = (11 - (total % 11)) % 10;
            if (resultTemp.ToString() != RRN[RRN.Length - 1].ToString())
                return false;

            return true;
        }

        /// <summary>
        /// Validates a foreign registration number after removing spaces and hyphens. It rejects
        /// wrong length, an odd value in the 8th and 9th digits, a 12th digit outside 6 to 9, and a
        /// wrong check digit.
        /// </summary>
        public Boolean IsAvailableNotKorean(String NotKorean)
        {

            NotKorean = NotKorean.Replace(" ", "");
            NotKorean = NotKorean.Replace("-", "");

            if (NotKorean.Length != 13)
                return false;

            int sum = 0;
            int[] number = new int[13];

            for (int i = 0; i < 13; i++)
            {
                // Convert.ToInt32 throws FormatException on a non-digit. The exception propagates
                // to GetNotKoreanResult's catch and ends that detector's scan.
                number[i] = Convert.ToInt32(NotKorean.Substring(i, 1));
            }

            // The 8th and 9th digits read as a two-digit number must be even. For example, digits
            // 1 and 4 give 14, which passes.
            if (((number[7] * 10) + number[8]) % 2 != 0)
            {
                return false;
            }
            // The 12th digit must be 6, 7, 8 or 9.
            if (number[11] != 6 && number[11] != 7 && number[11] != 8 && number[11] != 9)
            {
                return false;
            }

            // 구하기 공식에 integer를 곱하고 모두 합한다.
            int[] multipliers = new int[] { 2, 3, 4, 5, 6, 7, 8, 9, 2, 3, 4, 5 };
            for (int i = 0; i < 12; i++)
            {
                // The compound assignment overwrites number[i] with its weighted product. Only
                // index 12 keeps its original digit for the final comparison.
                sum += (number[i] *= multipliers[i]);
            }

            // The check runs in three steps: 11 - sum mod 11, reduced below 10, plus 2, reduced
            // again. For example, sum 100 gives 11 - 1 = 10, then 0, then 2, so the last digit
            // must be 2.
            sum = 11 - sum % 11;
            if (sum >= 10)
                sum -= 10;

            sum += 2;

            if (sum >= 10)
                sum -= 10;

            if (sum != number[12])
                return false;

            return true;
        }

        /// <summary>
        /// Validates a business registration number by its check digit after removing spaces and
        /// hyphens. Exactly 10 digits are required.
        /// </summary>
        public Boolean IsAvailableBusinessNum(String BusinessNum)
        {

            BusinessNum = BusinessNum.Replace(" ", "");
            BusinessNum = BusinessNum.Replace("-", "");

            if (BusinessNum.Length != 10)
                return false;

            Int32 checksum = 0;
            Int32[] number = new Int32[10];

            //각 자리의 수를 구하기 공식과 연산할 정수들
            int[] multipliers = new int[] { 1, 3, 7, 1, 3, 7, 1, 3, 5 };

            for (int i = 0; i < 10; i++)
            {
                // Each character becomes its digit value. A non-digit would throw, but
                // GetBusinessNumResult only passes regex matches made of digits and hyphens.
                number[i] = Convert.ToInt32(BusinessNum[i].ToString());
            }

            // 구하기 공식에 정수를 곱하고 모두 더한다.
            for (int i = 0; i < 9; i++)
            {
                checksum += number[i] * multipliers[i];
            }

            // 다시 합해진 수에서 지정된 숫자*5/10을 더하고 평가
            checksum += number[8] * 5 / 10;

            // Besides the weighted sum, the ninth digit also adds the tens digit of its product
            // with 5 (integer division), so digit 7 adds 35 / 10 = 3. The last digit must equal
            // (10 - checksum mod 10) mod 10. For example, checksum 143 needs 7, and checksum 140
            // needs 0.
            return ((10 - checksum % 10) % 10) == number[9];
        }

        /// <summary>
        /// Luhn check for a 16-digit card number after removing spaces and hyphens. The first
        /// fifteen digits are weighted and summed, and the total plus the last digit must be a
        /// multiple of 10.
        /// </summary>
        public Boolean IsAvailableCardNum(String strCardNum)
        {
            strCardNum = strCardNum.Replace(" ", "");
            strCardNum = strCardNum.Replace("-", "");

            if (strCardNum.Length != 16)
                return false;

            Int32 intCheckSum = 0;
            Int32 intLastNum = Int32.Parse(strCardNum[15].ToString());
            // Weights alternate from 2 on the first digit, which for 16 digits is the same as
            // doubling every second digit counting from the right.
            Int32[] intLuhn = { 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2 };

            for (int i = 0; i < strCardNum.Length - 1; i++)
            {
                char cTemp = strCardNum[i];
                if (!char.IsNumber(cTemp))
                    return false;

                if (i < strCardNum.Length - 1)
                {
                    Int32 intTemp = Int32.Parse(cTemp.ToString()) * intLuhn[i];

                    Int32 intsub = 0;
                    // A product of 10 or more is replaced by the sum of its digits. The loop moves
                    // every digit into intsub and leaves intTemp at 0. For example, 8 * 2 = 16
                    // adds 1 + 6 = 7.
                    if (intTemp >= 10)
                    {
                        while (intTemp > 0)
                        {
                            intsub += intTemp % 10;
                            intTemp /= 10;
                        }
                    }

                    intCheckSum += intTemp + intsub;
                }
            }


            // The last digit is added unweighted. For example, a weighted sum of 63 needs last
            // digit 7 so that 70 is divisible by 10.
            if ((intCheckSum + intLastNum) % 10 != 0)
                return false;

            return true;
        }

        /// <summary>
        /// Appends one timestamped line to a per-day log file in a Log folder under the current
        /// directory. The file I/O runs on a thread-pool task, and any exception is rethrown to the
        /// awaiting caller.
        /// </summary>
        public static async Task SetLogWrite(String strLogData)
        {
            String DirPath = Environment.CurrentDirectory + "\\Log";
            // The file name carries the current date as yyyyMMdd, so a new file starts each day.
            String FilePath = DirPath + @"\Log_" + DateTime.Today.ToString("yyyyMMdd") + ".log";

            DirectoryInfo dir = new DirectoryInfo(DirPath);
            // Whether the file exists is decided from this FileInfo, created before the task runs.
            FileInfo fi = new FileInfo(FilePath);

            try
            {
                await Task.Run(() =>
                {
                    String temp;

                    if (!dir.Exists)
                    {
                        Directory.CreateDirectory(DirPath);
                    }

                    // A missing file is created with a new StreamWriter; an existing file is
                    // opened for appending below.
                    if (!fi.Exists)
                    {
                        using (StreamWriter sw = new StreamWriter(FilePath))
                        {
                            temp = String.Format("[{0}] {1}", DateTime.Now, strLogData);

                            sw.WriteLine(temp);
                            sw.Close();
                        }
                    }
                    else
                    {
                        // AppendText opens the file in append mode, so earlier lines of the same
                        // day are kept.
                        using (StreamWriter sw = File.AppendText(FilePath))
                        {
                            temp = String.Format("[{0}] {1}", DateTime.Now, strLogData);
                            sw.WriteLine(temp);
                            sw.Close();
                        }
                    }
                });
            }
            catch (Exception)
            {
                // Rethrows with the original stack trace, so directory or file errors reach
                // whoever awaits the task.
                throw;
            }
        }
    }
}
