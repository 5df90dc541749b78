using System;
using System.Runtime.InteropServices;

namespace callaVex.DataStruct
{
    /// <summary>
    /// Serializable permits formatter-based serialization; Sequential with Pack = 1 places fields
    /// in declaration order with no alignment padding, so reordering, inserting or resizing any
    /// field shifts every later offset.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class ipcStruct
    {
        
        /// <summary>
        /// ByValTStr embeds the string inline as SizeConst characters; when marshaled to native, a
        /// longer value is cut to SizeConst - 1 characters plus a terminating null, so a
        /// 40-character cmd arrives as its first 29. With no CharSet given, the default ANSI
        /// conversion applies.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 30)]        
        public string cmd = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]       
        public string appPropertyData = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]       
        public string applicationPath = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]       
        public string appPropertyDataHash = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 30)]       
        public string registryKey = string.Empty;
        /// <summary>
        /// The 1024-character slot lets a registry value be far longer than the 30-character
        /// registryKey that names it.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]      
        public string registryValue = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 30)]        
        public string lorreBexEdition = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 30)]   
        public string vhdName = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 30)]   
        public string vhdPath = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 30)]   
        public string vhdSize = string.Empty;

        // Wallet info 
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 30)]
        public string userName = string.Empty;

        //filePath and hash Structure
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]      //filefullpath
        public string fileFullPath = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]   //folderPath
        public string folderFullPath = string.Empty;

        // AUTH INFO Structure
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]        //Client Id Info
        public string AU_ID = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string AU_MAC = string.Empty;                    //Client Mac
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]      //AU_HASH_PWD
        public string AU_AUTOLOGINPWHASH = string.Empty;            //Auto First Login Password
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string AU_AUTOLOGINDATE = string.Empty;             // AutoFirstLogin date
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 30)]         // 내부적인 User Login사용
        public string AU_AUTOLOGIN = string.Empty;                //for Auto Login
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]         //ID에 대한 Password
        public string AU_PW_HASH = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string AU_PIN = string.Empty;

        //auth network info
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string NP_WORKIP = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 30)]
        public string NP_WORKPORT = string.Empty;

        //copyright info Structure
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 30)]
        public string FI_COPYRIGHT_ID = string.Empty;
        /// <summary>
        /// File size and directory index are sent as 16-character text here, unlike the numeric
        /// DI_IDX further down, so at most 15 digits survive marshaling.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string FI_FILESIZE = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string FI_DI_IDX = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string FI_FILENAME = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]      
        public string FI_FILENAME_VIEW = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string FI_FILENAMECODE = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string FI_FILENAMECODE_OLD = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string EDW_ID = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string FI_SERVER_REGISTER = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string tokenHexDataHash = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string preTokenHexData = string.Empty;
        
        // NETWORK Structure
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]       
        public string NP_RCP_AU_PK = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]       
        public string NP_RCP_AU_ID = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]         
        public string NP_COMMAND = string.Empty;            
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]        
        public string NP_AGENT_SEND_VERSION = string.Empty; 

        // RESULT Structure
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 30)]          
        public string NT_CODE = string.Empty;                
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 30)]          
        public string NT_STAT = string.Empty;                

        // Target process struct
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 30)]
        public string targetProcId = string.Empty;           // linkage에서 update시에 실행하는 대상에 대한 process Id 
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string targetProcMainWindowTitle = string.Empty;     // linkage에서 update시에 실행하는 대상에 대한 MainWindowTitle
        
        /// <summary>
        /// The window handle is held as text in a 30-character slot, so a caller has to turn the
        /// handle into a string before assigning it.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 30)]
        public string targetProcMainWindowHandle = string.Empty;    // linkage에서 update시에 실행하는 대상에 대한 MainWindowHandle

        // key pair
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string privateKey = string.Empty;                //for decrypt
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string publicKey = string.Empty;                 //for encrypt
        
        //copyright info Structure
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string FI_COPYRIGHT = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string FI_COPYRIGHTHASH = string.Empty;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string fileHash = string.Empty;
        /// <summary>
        /// TRANSACTION is the largest single slot, at 9000 characters, which leaves room for long
        /// transaction payloads inside the fixed-size record.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9000)]
        public string TRANSACTION = string.Empty;

        //Cert info
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string certUrl = string.Empty;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string certPwd = string.Empty;


        //directory data
        [MarshalAs(UnmanagedType.I8)]
        public long DI_IDX;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public string DI_DIRNAME = string.Empty;
        /// <summary>
        /// DI_IDX, DI_SUPER_IDX, DI_ROOT_IDX and DI_LEVEL are marshaled as 8-byte integers; with
        /// Pack = 1 each one directly follows the bytes before it, with no alignment gap.
        /// </summary>
        [MarshalAs(UnmanagedType.I8)]
        public long DI_SUPER_IDX;
        [MarshalAs(UnmanagedType.I8)]
        public long DI_ROOT_IDX;
        /// <summary>
        /// The registration date is kept as up to 15 characters of text, not as a date type.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string DI_REGDATE = string.Empty;
        [MarshalAs(UnmanagedType.I8)]
        public long DI_LEVEL;

    }

}
