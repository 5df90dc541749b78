/*
 * Declares the COM interface through which managed code reads and changes a Windows Script Host
 * shortcut's properties and then writes the shortcut with Save. ComImport and Guid tie the
 * declaration to the existing COM interface instead of a managed implementation, and
 * TypeIdentifier lets the runtime treat it as equivalent to the same interface declared in other
 * assemblies. Calls are dispatched by each member's DispId, and strings cross the boundary as
 * BSTRs. Setters only change the shortcut object, so Save must follow them for the changes to be
 * kept.
 */
namespace IWshRuntimeLibrary {
    /// <summary>Instances of this class contains information about a shortcut</summary>
    [System.Runtime.InteropServices.TypeIdentifier()]
    [System.Runtime.InteropServices.Guid("F935DC23-1CF0-11D0-ADB9-00C04FD58A0B")]
    [System.Reflection.DefaultMember("FullName")]
    [System.Runtime.InteropServices.ComImport()]
    public interface IWshShortcut {
        
        /// <summary>
        /// DispId 0 makes FullName the default member, which agrees with the DefaultMember
        /// attribute on the interface. It has no setter, so it is read-only here.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0)]
        string FullName {
            // InternalCall means the runtime's COM bridge supplies the body. BStr returns the
            // value as a COM BSTR string.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.InteropServices.DispId(0)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Arguments holds the command-line text passed to the target. Its getter and setter share
        /// DispId 1000, as every property pair below shares its own id.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1000)]
        string Arguments {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.InteropServices.DispId(1000)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // In with BStr passes the new value one way into COM as a BSTR, and nothing is
            // marshaled back.
            [System.Runtime.InteropServices.DispId(1000)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Description uses DispId 1001 for both of its accessors.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1001)]
        string Description {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.InteropServices.DispId(1001)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(1001)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// IconLocation uses DispId 1003. The ids skip 1002 and 1004, so they follow the COM type's
        /// own numbering rather than a running sequence, and changing one would dispatch to a
        /// different member.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1003)]
        string IconLocation {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.InteropServices.DispId(1003)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(1003)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// TargetPath, DispId 1005, is the path the shortcut opens.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1005)]
        string TargetPath {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.InteropServices.DispId(1005)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(1005)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// WorkingDirectory, DispId 1007, is the directory the target starts in.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1007)]
        string WorkingDirectory {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.InteropServices.DispId(1007)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(1007)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Save, DispId 2001, writes the shortcut with the values set so far. Setting properties
        /// without calling it leaves the shortcut file unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2001)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Save();
    }
}
