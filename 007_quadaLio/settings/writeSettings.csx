// Writes quadaLio's message table lorrebexMsgRegExp.conf beside quadaLio.exe, in the form
// raiManageTool.loadMsgConf reads it: key=value lines as UTF-16 text, encrypted with quadaLio's own
// CryptionTool.EncrytAESCrypto and the key its deCryptoFileReadFromCryptoFile uses.
// Keys: the message fields of a file's history (showMessage shows them under these names) and
// "preventRedist" (the notice preventRedist answers for a file whose rights forbid redistribution).
// settings/lorrebexMsgRegExp.conf (copied to the output by the build) was written with it:
// csharp -r:out/quadaLio.exe 007_quadaLio/settings/writeSettings.csx
// (LORREBEX_OUT = the folder of quadaLio.exe, default ./out)
using System.IO;
using System.Reflection;
using System.Text;

string outDir = Environment.GetEnvironmentVariable("LORREBEX_OUT") ?? "out";

Assembly support = Assembly.LoadFrom(Path.Combine(outDir, "quadaLio.exe"));
Type cryptionType = support.GetType("quadaLio.tool.CryptionTool");
object cryption = Activator.CreateInstance(cryptionType);
MethodInfo encrypt = cryptionType.GetMethod("EncrytAESCrypto");
byte[] confKey = Encoding.ASCII.GetBytes("REPLACE_WITH_32_BYTE_AES_KEY_000");

string text =
    "MESSAGE_CODE=코드\r\n" +
    "MESSAGE_DATE=일시\r\n" +
    "FILE_NAME=파일 이름\r\n" +
    "USER_COPYRIGHT_AU_ID=저작권자\r\n" +
    "USER_LOGIN_AU_ID=사용자\r\n" +
    "USER_FROM_AU_ID=보낸 사람\r\n" +
    "USER_TO_AU_ID=받는 사람\r\n" +
    "EDW_ID=EDW\r\n" +
    "preventRedist=이 파일은 재배포가 금지되어 있습니다.\r\n";

byte[] enc = (byte[])encrypt.Invoke(cryption, new object[] { Encoding.Unicode.GetBytes(text), confKey });
File.WriteAllBytes(Path.Combine(outDir, "lorrebexMsgRegExp.conf"), enc);
Console.WriteLine("written " + Path.Combine(outDir, "lorrebexMsgRegExp.conf"));
