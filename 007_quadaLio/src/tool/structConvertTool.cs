using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace quadaLio.tool
{
    class structConvertTool
    {
        /// <summary>
        /// Byte를 Struct 타입으로 변환
        /// </summary>
        /// <typeparam name="T">Struct</typeparam>
        /// <param name="buffer">Byte</param>
        /// <returns></returns>
        public static T ByteToStruct<T>(byte[] buffer) where T : class
        {
            // 구조체의 크기를 구한 다음 버퍼에 우리가 테스트하고자 하는 데이터가 구조체 크기보다 클 경우 구조체 크기만큼 값 이동 후 그 값을 반환
            int size = Marshal.SizeOf(typeof(T));

            // The buffer must hold at least SizeOf(T) bytes, or Copy throws; any extra bytes are
            // ignored.
            IntPtr intPtr = Marshal.AllocHGlobal(size);
            Marshal.Copy(buffer, 0, intPtr, size);

            //Marshal.PtrToStructure 메소드를 통해 intPtr에 저장되어있는 메모리를 구조체로 변환 후 리턴
            T result = (T)Marshal.PtrToStructure(intPtr, typeof(T));
            // The memory is freed only after PtrToStructure has copied it into a managed object.
            Marshal.FreeHGlobal(intPtr);
            return result;
        }

        /// <summary>
        /// Struct를 Byte로 변환
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static byte[] StructToByte(Object obj)
        {
            int size = Marshal.SizeOf(obj);
            byte[] bytes = new byte[size];
            IntPtr intPtr = Marshal.AllocHGlobal(size);
            // false skips freeing old contents, as the new block is uninitialised; the output size is always
            // Marshal.SizeOf(obj).
            Marshal.StructureToPtr(obj, intPtr, false);
            Marshal.Copy(intPtr, bytes, 0, size);
            Marshal.FreeHGlobal(intPtr);

            return bytes;
        }
    }
}
