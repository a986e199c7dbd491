// Stand-in for the Boo runtime (Boo.Lang.dll), which NuGet doesn't serve: the one helper that the
// scripts compiled from UnityScript call.
using System;

namespace Boo.Lang.Runtime {
    public static class RuntimeServices {
        /// <summary>Unboxes a boxed number to float.</summary>
        public static float UnboxSingle(object value) => Convert.ToSingle(value);
    }
}
