/*
 * An 8-byte sequential struct whose Copy and Destroy pass raw pointers to Module1's
 * __ExceptionPtrCopy and __ExceptionPtrDestroy.
 */
using System.Runtime.InteropServices;

namespace std {
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct exception_ptr {
		public static unsafe void Copy(exception_ptr* destination, exception_ptr* source) {
			Module1.__ExceptionPtrCopy((void*)destination, (void*)source);
		}

		public static unsafe void Destroy(exception_ptr* target) {
			Module1.__ExceptionPtrDestroy((void*)target);
		}
	}
}
