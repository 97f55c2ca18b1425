/*
 * Converts between byte arrays and marshalable structs by copying through a temporary unmanaged
 * buffer that is freed after each conversion.
 */
using System;
using System.Runtime.InteropServices;

public class UnSafeStructConverter
{
    /// <summary>
    /// Returns null when the array is shorter than the struct's marshaled size. Longer arrays are
    /// read only up to that size: for an 8-byte layout, a 10-byte array uses bytes 0 to 7.
    /// </summary>
    public static object ToStuct(byte[] bytes, Type type)
    {
        int num = Marshal.SizeOf(type);

        if (num > bytes.Length)
        {
            return null;
        }

        //分配结构体大小的内存空间
        IntPtr structPtr = Marshal.AllocHGlobal(num);

        //将byte数组拷到分配好的内存空间
        Marshal.Copy(bytes, 0, structPtr, num);
        //将内存空间转换为目标结构体
        object result = Marshal.PtrToStructure(structPtr, type);
        //释放内存空间
        Marshal.FreeHGlobal(structPtr);

        return result;
    }

    public static byte[] ToBytes(object structObj)
    {
        //得到结构体的大小
        int size = Marshal.SizeOf(structObj);
        //创建byte数组
        byte[] bytes = new byte[size];
        //分配结构体大小的内存空间
        IntPtr structPtr = Marshal.AllocHGlobal(size);
        //将结构体拷到分配好的内存空间
        Marshal.StructureToPtr(structObj, structPtr, false);
        //从内存空间拷到byte数组
        Marshal.Copy(structPtr, bytes, 0, size);
        //释放内存空间
        Marshal.FreeHGlobal(structPtr);
        //返回byte数组
        return bytes;
    }
}
