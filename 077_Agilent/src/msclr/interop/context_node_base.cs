/*
 * Common base for the context node classes, carrying a static _Needs_Context flag that starts
 * true.
 */
namespace msclr.interop {
  internal class context_node_base {
    public context_node_base() {
    }
    public static bool _Needs_Context = true;
  }
}
