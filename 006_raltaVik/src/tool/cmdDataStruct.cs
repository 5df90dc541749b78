/*
 * Holds one command's data as public fields, each starting at a placeholder: -1 for the process id
 * and empty strings for every text field.
 */
namespace raltaVik.tool
{
    class cmdDataStruct
    {
        /// <summary>
        /// A value of -1 means no process id has been set yet.
        /// </summary>
        public int pid = -1;                        //通过PID获取路径
        public string cmd = "";                     //操作命令
        public string appPropertyData = "";         //获取程序属性锁需要的数据

        public string appName = "";                 //程序名字
        public string registryKey = "";             //监控注册表
        public string registryValue = "";           //监控值
        public string programName = "";             //程序名

        public string responseMsg = "";             //获取响应数据
    }
}
