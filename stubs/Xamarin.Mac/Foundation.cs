// Stand-in for Xamarin.Mac's Foundation namespace, which no registry serves here and which runs only on macOS:
// only the members that the binding, its example and its tests call.
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.Loader;

using ObjCRuntime;

namespace Foundation {
	public class RegisterAttribute : Attribute {
		public RegisterAttribute (string name, bool isWrapper)
		{
		}
	}

	public class ExportAttribute : Attribute {
		public ExportAttribute (string selector)
		{
		}
	}

	public sealed class NSObjectFlag {
		public static readonly NSObjectFlag Empty = new NSObjectFlag ();
	}

	public class NSObject {
		const string LIBOBJC_DYLIB = "/usr/lib/libobjc.dylib";
		IntPtr super;

		[DllImport (LIBOBJC_DYLIB)]
		extern static IntPtr objc_msgSend (IntPtr receiver, IntPtr selector);

		// The native stand-in, built beside the program, answers for /usr/lib/libobjc.dylib.
		static NSObject ()
		{
			AssemblyLoadContext.Default.ResolvingUnmanagedDll += (assembly, name) =>
				name == LIBOBJC_DYLIB ? NativeLibrary.Load (Path.Combine (AppContext.BaseDirectory, "libobjc.so")) : IntPtr.Zero;
		}

		protected NSObject (NSObjectFlag flag)
		{
			Handle = objc_msgSend (ClassHandle, Selector.GetHandle ("alloc"));
		}

		protected NSObject (IntPtr handle)
		{
			Handle = handle;
		}

		public IntPtr Handle { get; private set; }

		public virtual IntPtr ClassHandle => Class.GetHandle ("NSObject");

		public bool IsDirectBinding { get; protected set; }

		// The pair {receiver, super class} that objc_msgSendSuper takes.
		public IntPtr SuperHandle {
			get {
				if (super == IntPtr.Zero)
					super = Marshal.AllocHGlobal (2 * IntPtr.Size);
				Marshal.WriteIntPtr (super, Handle);
				Marshal.WriteIntPtr (super, IntPtr.Size, ClassHandle);
				return super;
			}
		}

		/// <summary>
		/// This stub ignores initSelector and keeps even a zero handle, unlike Xamarin.Mac, which
		/// throws when init returns none.
		/// </summary>
		protected void InitializeHandle (IntPtr handle, string initSelector)
		{
			Handle = handle;
		}
	}

	public class NSString : NSObject {
		public NSString (string str) : base (Marshal.StringToCoTaskMemUTF8 (str))
		{
		}
	}
}
