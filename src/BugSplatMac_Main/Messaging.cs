/*
 * Declares typed entry points into the Objective-C runtime library so BugSplat can send messages
 * with exact argument and return types. Each entry point is bound as a plain send and a super
 * send, and BugSplat chooses between them per call. this_assembly lets BugSplat tell its own type
 * apart from subclasses in other assemblies.
 */
using System;
using System.Reflection;
using Foundation;
using ObjCRuntime;
using System.Runtime.InteropServices;

namespace BugSplatMac_Main {
    internal class Messaging {
        /// <summary>
        /// Absolute path of the system Objective-C runtime library that every import below binds
        /// to.
        /// </summary>
        const string LIBOBJC_DYLIB = "/usr/lib/libobjc.dylib";

        /// <summary>
        /// Several managed names share one native entry point; each fixes a different argument and
        /// return signature, since the runtime call is made with the exact types of the method
        /// being invoked.
        /// </summary>
        [DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSend")]
        public extern static IntPtr IntPtr_objc_msgSend (IntPtr receiver, IntPtr selector);

        [DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSendSuper")]
        public extern static IntPtr IntPtr_objc_msgSendSuper (IntPtr receiver, IntPtr selector);

        [DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSend")]
        public extern static IntPtr IntPtr_objc_msgSend_IntPtr (IntPtr receiver, IntPtr selector, IntPtr arg1);

        [DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSendSuper")]
        public extern static IntPtr IntPtr_objc_msgSendSuper_IntPtr (IntPtr receiver, IntPtr selector, IntPtr arg1);

        [DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSend")]
        public extern static IntPtr IntPtr_objc_msgSend_IntPtr_IntPtr_IntPtr (IntPtr receiver, IntPtr selector, IntPtr arg1, IntPtr arg2, IntPtr arg3);

        [DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSendSuper")]
        public extern static IntPtr IntPtr_objc_msgSendSuper_IntPtr_IntPtr_IntPtr (IntPtr receiver, IntPtr selector, IntPtr arg1, IntPtr arg2, IntPtr arg3);

        /// <summary>
        /// The managed bool is marshaled with default P/Invoke rules into the send for
        /// setQuietMode: and setSuppressReply:.
        /// </summary>
        [DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSend")]
        public extern static void void_objc_msgSend_bool (IntPtr receiver, IntPtr selector, bool arg1);

        [DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSendSuper")]
        public extern static void void_objc_msgSendSuper_bool (IntPtr receiver, IntPtr selector, bool arg1);

        [DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSend")]
        public extern static void void_objc_msgSend_IntPtr (IntPtr receiver, IntPtr selector, IntPtr arg1);

        [DllImport (LIBOBJC_DYLIB, EntryPoint="objc_msgSendSuper")]
        public extern static void void_objc_msgSendSuper_IntPtr (IntPtr receiver, IntPtr selector, IntPtr arg1);

        /// <summary>
        /// Compared with GetType().Assembly in BugSplat's constructors to set IsDirectBinding.
        /// </summary>
        internal static Assembly this_assembly = typeof (Messaging).Assembly;
    }
}
