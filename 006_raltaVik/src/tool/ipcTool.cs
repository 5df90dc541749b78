/*
 * Converts between objects and raw byte arrays by passing each through a temporary unmanaged
 * buffer sized by Marshal.SizeOf. StructToByte writes an object out to bytes, and ByteToStruct
 * reads bytes back into an instance of T.
 */
using System;
using System.Runtime.InteropServices;

namespace raltaVik.tool
{
    class ipcTool
    {
        //byte 转结构体
        public T ByteToStruct<T>(byte[] buffer) where T : class
        {
            int size = Marshal.SizeOf(typeof(T));
            IntPtr intPtr = Marshal.AllocHGlobal(size);//Marshal.AllocHGlobal 在非托管内存中分配空间
            // Only the first SizeOf(T) bytes are read, so the buffer must hold at least that many,
            // or Marshal.Copy throws.
            Marshal.Copy(buffer, 0, intPtr, size);
            T obj = (T)Marshal.PtrToStructure(intPtr, typeof(T));
            Marshal.FreeHGlobal(intPtr);//Marshal.FreeHGlobal 释放之前分配的内存空间
            return obj;
        }
        //结构体转byte
        public byte[] StructToByte(object obj)
        {
            int datasize = Marshal.SizeOf(obj);
            byte[] bytes = new byte[datasize];
            IntPtr IntPtrbytes = Marshal.AllocHGlobal(datasize);
            // false, because the newly allocated buffer holds no earlier structure to release
            // before writing.
            Marshal.StructureToPtr(obj, IntPtrbytes, false);
            Marshal.Copy(IntPtrbytes, bytes, 0, datasize);
            Marshal.FreeHGlobal(IntPtrbytes);
            return bytes;
        }
    }
}
