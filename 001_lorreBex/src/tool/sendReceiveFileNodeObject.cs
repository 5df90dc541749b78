/*
 * Carries the values for one entry of a file send/receive listing: integer indexes and user names
 * under FS, FR, CTR and FI prefixes, file name strings, an image index and a free-form tag. The
 * constructor gives every one of its eighteen properties a starting value, so no string or the tag
 * starts out null.
 */
using System.DirectoryServices.AccountManagement;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Net.Security;
using System.Resources;


// json
using Newtonsoft.Json;
using System.Windows.Forms;

namespace lorreBex.tool
{
    //------------------ 데이터 송수신 공통 인터페이스--------------------//
    public class sendReceiveFileNodeObject
    {
        public sendReceiveFileNodeObject()
        {
            NODE_FS_IDX = 0;
            NODE_FS_CU_IDX = 0;
            NODE_FS_CU_USERNAME = string.Empty;
            NODE_FS_FI_IDX = 0;

            NODE_FR_IDX = 0;
            NODE_FR_CU_IDX = 0;
            NODE_FR_CU_USERNAME = string.Empty;
            NODE_FR_FI_IDX = 0;


            NODE_FI_IDX = 0;

            NODE_CTR_IDX = 0;
            NODE_CTR_LEVEL = 0;
            NODE_CTR_SUPERID = string.Empty;
            NODE_CTR_NEXTID = string.Empty;


            NODE_FI_NAME = string.Empty;
            NODE_FI_NAME_VIEW = string.Empty;
            NODE_FI_FILENAMECODE = string.Empty;


            // The tag starts as a new placeholder object rather than null, so it can be read
            // before anything is attached.
            NODE_TAG = new object();

            NODE_IMGIDX = 0;

        }



        public int NODE_FS_IDX { get; set; }
        public int NODE_FS_CU_IDX { get; set; }
        public int NODE_FS_FI_IDX { get; set; }
        public string NODE_FS_CU_USERNAME { get; set; }


        public int NODE_FR_IDX { get; set; }
        public int NODE_FR_CU_IDX { get; set; }
        public int NODE_FR_FI_IDX { get; set; }
        public string NODE_FR_CU_USERNAME { get; set; }


        public int NODE_CTR_IDX { get; set; }
        /// <summary>
        /// The CTR super and next IDs are strings, unlike the integer indexes beside them.
        /// </summary>
        public string NODE_CTR_SUPERID { get; set; }
        public string NODE_CTR_NEXTID { get; set; }

        public int NODE_CTR_LEVEL { get; set; }
        //------
        public int NODE_FI_IDX { get; set; }
        public string NODE_FI_NAME { get; set; }
        public string NODE_FI_NAME_VIEW { get; set; }
        public string NODE_FI_FILENAMECODE { get; set; }
        /// <summary>
        /// Typed as object so any payload can be attached; readers must cast it back to the type
        /// they stored.
        /// </summary>
        public object NODE_TAG { get; set; }
        public int NODE_IMGIDX { get; set; }

    }
}
