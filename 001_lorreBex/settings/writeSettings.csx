// Writes the agent's settings files (lorrebex.conf, blockCode.conf, lorrebexupgrade.conf,
// lorrebexVersion.conf) beside lorreBex.exe, in the form lorrebexConfigTool reads them: UTF-16 text
// encrypted with the agent's own CryptionTool.EncrytAESCrypto (the key and IV its
// deCryptoFileReadFromCryptoFile uses). Every server is 127.0.0.1; ports as the stand-ins in
// stubs/ use them (lorreBexStubs.conf), or from the environment.
// Run after the build:  csharp -r:out/lorreBex.exe 001_lorreBex/settings/writeSettings.csx
// (LORREBEX_OUT = the folder of lorreBex.exe, default ./out)
using System.IO;
using System.Reflection;
using System.Text;

string outDir = Environment.GetEnvironmentVariable("LORREBEX_OUT") ?? "out";
Func<string, string, string> env = (name, fallback) => string.IsNullOrEmpty(Environment.GetEnvironmentVariable(name)) ? fallback : Environment.GetEnvironmentVariable(name);

Assembly agent = Assembly.LoadFrom(Path.Combine(outDir, "lorreBex.exe"));
Type cryptionType = agent.GetType("lorreBex.tool.CryptionTool");
object cryption = Activator.CreateInstance(cryptionType);
MethodInfo encrypt = cryptionType.GetMethod("EncrytAESCrypto");
byte[] confKey = Encoding.ASCII.GetBytes("REPLACE_WITH_32_BYTE_AES_KEY_000");

Action<string, string> write = (name, text) =>
{
    byte[] enc = (byte[])encrypt.Invoke(cryption, new object[] { Encoding.Unicode.GetBytes(text), confKey });
    File.WriteAllBytes(Path.Combine(outDir, name), enc);
    Console.WriteLine("written " + Path.Combine(outDir, name));
};

write("lorrebex.conf",
    "edwSvrIp=127.0.0.1\r\nedwSvrPort=" + env("LORREBEX_EDW_PORT", "7001") + "\r\n" +
    "frontSvrIp=127.0.0.1\r\nfrontSvrPort=" + env("LORREBEX_FRONT_PORT", "7002") + "\r\n" +
    "upgradeSvrIp=127.0.0.1\r\nupgradeSvrPort=" + env("LORREBEX_UPGRADE_PORT", "7003") + "\r\n" +
    "loginSvrIp=127.0.0.1\r\nloginSvrPort=" + env("LORREBEX_LOGIN_PORT", "7004") + "\r\n" +
    "mailSvrIp=127.0.0.1\r\n" +
    "lorreBexEdition=" + env("LORREBEX_EDITION", "PE") + "\r\n");

// Block history codes → the text the file's history shows ({placeholders} from the record).
write("blockCode.conf",
    "c01={user} {filename} 등록\r\n" +
    "t02={user} {filename} 전송 ({from} → {to})\r\n" +
    "t04={user} {filename} 수신 ({from} → {to})\r\n" +
    "t05={user} {filename} 직접 전송 ({from} → {to})\r\n" +
    "u01={user} {filename} 실행\r\n" +
    "u03={user} {filename} 회수 ({from} → {to})\r\n" +
    "u07={user} {filename} 이름 변경 ({fromfilename} → {tofilename})\r\n" +
    "u08={user} {filename} 복사 ({fromfilename} → {tofilename})\r\n" +
    "u09={user} {filename} 이동\r\n" +
    "u10={user} {filename} 저장\r\n" +
    "u11={user} {filename} 삭제 ({from} → {to})\r\n" +
    "u12={user} {filename} 배포 파일 삭제 ({from} → {to})\r\n" +
    "u32={user} {filename} 저작권 변경\r\n" +
    "u34={user} {filename} 저작권 요청 ({from} → {to})\r\n" +
    "u35={user} {filename} 요청 승인 ({from} → {to})\r\n" +
    "u36={user} {filename} 요청 반려 ({from} → {to})\r\n" +
    "u37={user} {filename} 인쇄\r\n" +
    "u38={user} {filename} 사용 횟수 초과로 실행 차단\r\n");

write("lorrebexupgrade.conf", "VERSION=" + env("LORREBEX_VERSION", "1.0.0") + "\r\n");
write("lorrebexVersion.conf", "agentVersion=" + env("LORREBEX_AGENT_VERSION", "formally") + "\r\n");
