/*
 * Keeps a list of objects created while marshaling. When disposed with disposing true, it calls
 * Dispose on each entry that implements IDisposable, in list order, and skips all other entries.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace msclr.interop {
  internal class marshal_context : IDisposable {
    public class internal_marshaler {
      public internal_marshaler() {
      }
    }

    private void DisposeCleanUpList() {
      IDisposable disposable;
      LinkedList<object>.Enumerator enumerator = _clean_up_list.GetEnumerator();
      // An empty list makes the first MoveNext return false, so nothing is disposed.
      if (enumerator.MoveNext()) {
        do {
          disposable = enumerator.Current as IDisposable;
          if (disposable != null) {
            disposable.Dispose();
          }
        } while (enumerator.MoveNext());
      }
    }

    internal readonly LinkedList<object> _clean_up_list = new LinkedList<object>();

    public marshal_context() {
    }

    /// <summary>
    /// With disposing false nothing is released, and the list entries stay alive.
    /// </summary>
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
      if (disposing) {
        DisposeCleanUpList();
      }
    }

    public void Dispose() {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
  }
}
