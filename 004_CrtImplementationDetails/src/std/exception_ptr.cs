/*
 * An 8-byte sequential value type laid out to match a native C++ exception pointer. Copy and
 * Destroy only pass raw addresses to Module1 helpers, and the struct holds no managed fields.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace std
{
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 8)]
    struct exception_ptr
    {
        [SpecialName]
        public unsafe static void Copy(exception_ptr* target, exception_ptr* source)
        {
            Module1.__ExceptionPtrCopy((void*)target, (void*)source);
        }

        [SpecialName]
        public unsafe static void Destroy(exception_ptr* ptr)
        {
            Module1.__ExceptionPtrDestroy((void*)ptr);
        }
    }
}
