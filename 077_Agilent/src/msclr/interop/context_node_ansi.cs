/*
 * Holds an unmanaged ANSI string pointer in _ptr and hands it to Module1.nl when the node is
 * disposed.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace msclr.interop {
  internal class context_node_ansi : context_node_base, IDisposable {
    private unsafe void DestroyNode() {
      Module1.nl((void*)_ptr);
    }

    private unsafe sbyte* _ptr;

    private unsafe void FinalizeNode() {
      Module1.nl((void*)_ptr);
    }

    [HandleProcessCorruptedStateExceptions]
    protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
      if (disposing) {
        Module1.nl((void*)_ptr);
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
