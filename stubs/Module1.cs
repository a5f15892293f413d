// Stand-in for the native driver's free functions (the C runtime heap and C++ new/delete).
// Not the real driver: the memory comes from the .NET native heap.
using System.Runtime.InteropServices;

public static unsafe class Module1
{
    public static void* malloc(long cb)
    {
        return NativeMemory.Alloc((nuint)cb);
    }

    public static void free(void* p)
    {
        NativeMemory.Free(p);
    }

    public static void* @new(ulong cb)
    {
        return NativeMemory.AllocZeroed((nuint)cb);
    }

    public static void delete(void* p, ulong cb)
    {
        NativeMemory.Free(p);
    }

    /// <summary>
    /// The destructor of a search object, without freeing it (the delete that follows frees).
    /// </summary>
    public static void DestroySearchReaderIP(CSearchReaderIP* pSearchReaderIP)
    {
        pSearchReaderIP->DeleteMe();
    }
}
