/*
 * Copies a managed string into an unmanaged UTF-16 buffer, writes the buffer's address through the
 * caller's pointer, and frees the buffer with Marshal.FreeHGlobal on disposal.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace msclr.interop {
  internal class context_node_unicode : context_node_base, IDisposable {
    private void DestroyNode() {
      FinalizeNode();
    }

    private void FinalizeNode() {
      // A zero handle is skipped, so FreeHGlobal runs only for a buffer that was actually
      // allocated.
      if (this._ip != IntPtr.Zero) {
        Marshal.FreeHGlobal(this._ip);
      }
    }

    private IntPtr _ip;

    public unsafe context_node_unicode(char** _to_object, string _from_object) {
      IntPtr buffer = Marshal.StringToHGlobalUni(_from_object);
      _ip = buffer;
      *_to_object = (char*)_ip.ToPointer();
    }

    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
      if (disposing) {
        FinalizeNode();
      } else {
        FinalizeNode();
      }
    }

    public void Dispose() {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
  }
}
