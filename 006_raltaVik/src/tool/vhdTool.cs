using System;
using System.IO;

namespace raltaVik.tool
{
    /// <summary>
    /// Stand-in for the secure disk (a VHD attached as drive R: on Windows): the disk image is a
    /// folder at the mapped path of the .vhd file (C:\LorreBexDisk.vhd gives $LORREBEX_ROOT/C/LorreBexDisk.vhd),
    /// mounting moves it to the mapped R: root and unmounting moves it back, so R:\ shows the
    /// disk's files only while it is mounted. The service's registry keeps which image is the disk.
    /// </summary>
    class vhdTool
    {
        private const string REGISTRY_SCOPE = "raltaVik";
        private const string REGISTRY_KEY = "vhd";

        private string m_mountPath = pathTool.convertPath("R:\\").TrimEnd('/', '\\');

        private string registeredVhd()
        {
            return Program.g_registryTool.queryValue(REGISTRY_SCOPE, REGISTRY_KEY);
        }

        public string vhdCreate(string _vhdPath, string _vhdName)
        {
            string m_vhd = _vhdPath.TrimEnd('\\') + "\\" + _vhdName;
            string m_imagePath = pathTool.convertPath(m_vhd);
            if (_vhdName.Length == 0 || Directory.Exists(m_imagePath) || File.Exists(m_imagePath))
            {
                return "fail";
            }
            if (Directory.Exists(m_mountPath) && vhdUnmount() != "success")
            {
                return "fail";
            }

            Directory.CreateDirectory(m_imagePath);
            Program.g_registryTool.saveValue(REGISTRY_SCOPE, REGISTRY_KEY, m_vhd);
            Program.g_lorreBexLogger.WriteLine("[vhdCreate] " + m_vhd);
            return vhdMount();
        }

        public string vhdCheck()
        {
            string m_vhd = registeredVhd();
            if (m_vhd != null && (Directory.Exists(pathTool.convertPath(m_vhd)) || Directory.Exists(m_mountPath)))
            {
                return "exists";
            }
            return "not exists";
        }

        /// <summary>
        /// A disk left from an earlier install: a .vhd image on C:\ that is not the registered disk.
        /// Returns its path, or "not exists".
        /// </summary>
        public string previousVhdCheck()
        {
            string m_cRoot = pathTool.convertPath("C:\\");
            if (Directory.Exists(m_cRoot))
            {
                foreach (string m_dir in Directory.GetDirectories(m_cRoot, "*.vhd"))
                {
                    string m_vhd = "C:\\" + Path.GetFileName(m_dir);
                    if (!m_vhd.Equals(registeredVhd()))
                    {
                        return m_vhd;
                    }
                }
            }
            return "not exists";
        }

        /// <summary>
        /// Mounts the registered disk, or the one named by _vhdPath/_vhdName, which then becomes the
        /// registered disk.
        /// </summary>
        public string vhdMount(string _vhdPath, string _vhdName)
        {
            if (_vhdName.Length > 0)
            {
                string m_vhd = _vhdPath.TrimEnd('\\') + "\\" + _vhdName;
                if (!Directory.Exists(pathTool.convertPath(m_vhd)))
                {
                    return "fail";
                }
                if (Directory.Exists(m_mountPath) && vhdUnmount() != "success")
                {
                    return "fail";
                }
                Program.g_registryTool.saveValue(REGISTRY_SCOPE, REGISTRY_KEY, m_vhd);
            }
            return vhdMount();
        }

        private string vhdMount()
        {
            if (Directory.Exists(m_mountPath))
            {
                return "success";
            }
            string m_vhd = registeredVhd();
            if (m_vhd == null || !Directory.Exists(pathTool.convertPath(m_vhd)))
            {
                return "fail";
            }
            Directory.CreateDirectory(Path.GetDirectoryName(m_mountPath));
            Directory.Move(pathTool.convertPath(m_vhd), m_mountPath);
            Program.g_lorreBexLogger.WriteLine("[vhdMount] " + m_vhd + " -> R:");
            return "success";
        }

        public string vhdUnmount()
        {
            if (!Directory.Exists(m_mountPath))
            {
                return "success";
            }
            string m_vhd = registeredVhd();
            if (m_vhd == null || Directory.Exists(pathTool.convertPath(m_vhd)))
            {
                return "fail";
            }
            Directory.Move(m_mountPath, pathTool.convertPath(m_vhd));
            Program.g_lorreBexLogger.WriteLine("[vhdUnmount] R: -> " + m_vhd);
            return "success";
        }

        /// <summary>
        /// Deletes the registered disk; a mounted disk must be unmounted first.
        /// </summary>
        public string vhdDelete()
        {
            string m_vhd = registeredVhd();
            if (m_vhd == null || Directory.Exists(m_mountPath) || !Directory.Exists(pathTool.convertPath(m_vhd)))
            {
                return "fail";
            }
            Directory.Delete(pathTool.convertPath(m_vhd), true);
            Program.g_registryTool.saveValue(REGISTRY_SCOPE, REGISTRY_KEY, null);
            Program.g_lorreBexLogger.WriteLine("[vhdDelete] " + m_vhd);
            return "success";
        }
    }
}
