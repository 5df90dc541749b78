using System;
using System.IO;

namespace lorreBexRemoveCmd.tool
{
    class lorreBexRemoveCmdTool
    {
        // The current user's roaming data folder of the suite.
        public string lorreBexCurUserRoamingPathReader()
        {
            return pathTool.mapPath("C:\\Users\\" + Environment.UserName + "\\AppData\\Roaming\\lorreBex");
        }

        // The roaming data folder all users share (lorreBexTool.getAppdataPath of the agent).
        public string lorreBexPublicRoamingPathReader()
        {
            return pathTool.mapPath(Path.Combine("C:\\Users\\Public\\Roaming", "lorreBex"));
        }
    }
}
