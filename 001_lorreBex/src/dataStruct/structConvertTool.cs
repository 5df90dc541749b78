/*
 * Turns marshal-attributed classes into raw byte arrays and back by going through a temporary
 * unmanaged buffer that Marshal.SizeOf sizes. The generic StructToByte forwards to the object
 * overload, and ByteToStruct reverses the process.
 */
using System;
using System.Runtime.InteropServices;

namespace lorreBex.dataStruct 
{
    static class structConvertTool
    {
        public static T ByteToStruct<T>(this byte[] buffer) where T : class
        {
            int size = Marshal.SizeOf(typeof(T));
            IntPtr ptr = Marshal.AllocHGlobal(size);
            // The buffer must hold at least SizeOf(T) bytes. Any bytes beyond that are ignored, so
            // trailing data does not change the result.
            Marshal.Copy(buffer, 0, ptr, size);

            T obj = (T)Marshal.PtrToStructure(ptr, typeof(T));
            Marshal.FreeHGlobal(ptr);

            return obj;
        }

        /// <summary>
        /// The typed and extension form the tools call (structConvertTool.StructToByte&lt;T&gt;(x),
        /// msg.StructToByte()).
        /// </summary>
        public static byte[] StructToByte<T>(this T obj) where T : class
        {
            // Casting to Object selects the non-generic overload instead of calling this method
            // again.
            return StructToByte((Object)obj);
        }

        public static byte[] StructToByte(Object obj)
        {
            int buflength = Marshal.SizeOf(obj);
            byte[] buffer = new byte[buflength];
            IntPtr ptr = Marshal.AllocHGlobal(buflength);
            // fDeleteOld is false because the memory was just allocated and holds no earlier
            // structure whose contents need freeing.
            Marshal.StructureToPtr(obj, ptr, false);
            Marshal.Copy(ptr, buffer, 0, buflength);

            Marshal.FreeHGlobal(ptr);
            return buffer;
        }
    }
}
