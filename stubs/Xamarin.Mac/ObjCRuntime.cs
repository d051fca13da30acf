// Stand-in for Xamarin.Mac's ObjCRuntime namespace, which no registry serves here and which runs only on macOS:
// a selector or a class is its name, as NUL-ended UTF-8 text that the native stand-in compares.
using System;
using System.Runtime.InteropServices;

namespace ObjCRuntime {
	public static class Selector {
		public static IntPtr GetHandle (string name) => Marshal.StringToCoTaskMemUTF8 (name);
	}

	public static class Class {
		public static IntPtr GetHandle (string name) => Marshal.StringToCoTaskMemUTF8 (name);
	}
}
