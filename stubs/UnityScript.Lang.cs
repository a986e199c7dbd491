// Stand-in for the UnityScript runtime (UnityScript.Lang.dll): the array length helper that the
// scripts compiled from UnityScript call.
using System;

namespace UnityScript.Lang {
    public static class Extensions {
        public static int get_length(Array array) => array.Length;
    }
}
