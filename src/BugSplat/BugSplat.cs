/*
 * Wraps the Objective-C class registered as "BugSplat" so managed code can create it and call its
 * four exported selectors. Each constructor and method forwards to a native message send through
 * Messaging, passing the object's handle, a cached selector handle and the handles of any NSString
 * arguments. IsDirectBinding picks the send: a plain objc_msgSend for this exact type, or
 * objc_msgSendSuper through SuperHandle for a subclass in another assembly. The selector and class
 * handles are looked up once in static fields and shared by every instance.
 */
using System;
using System.ComponentModel;

using Foundation;
using ObjCRuntime;

namespace Syromex.BugSplatMac {
	// @interface BugSplat : NSObject
	[Register ("BugSplat", true)]
	public class BugSplat : NSObject {
		/// <summary>
		/// Selector names as text; the init name is also handed to InitializeHandle along with the
		/// handle that init returns.
		/// </summary>
		const string selAddAdditionalFile_ = "addAdditionalFile:";
		const string selInitWithDatabase_AppName_Version_ = "initWithDatabase:appName:version:";
		const string selSetQuietMode_ = "setQuietMode:";
		const string selSetSuppressReply_ = "setSuppressReply:";

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[Export ("init")]
		public BugSplat () : base (NSObjectFlag.Empty)
		{
			// True only when the runtime type comes from the same assembly as Messaging, so a
			// subclass defined elsewhere sends to the superclass implementation.
			IsDirectBinding = GetType ().Assembly == BugSplatMac_Main.Messaging.this_assembly;

			// IsDirectBinding must be set before this branch, because it decides which of the two
			// send paths calls init.
			if (IsDirectBinding) {
				InitializeHandle (BugSplatMac_Main.Messaging.IntPtr_objc_msgSend (this.Handle, Selector.GetHandle ("init")), "init");
			} else {
				InitializeHandle (BugSplatMac_Main.Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, Selector.GetHandle ("init")), "init");
			}
		}
		
		/// <summary>
		/// For subclasses that run their own native initialization instead of plain init.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected BugSplat (NSObjectFlag t) : base (t)
		{
			IsDirectBinding = GetType ().Assembly == BugSplatMac_Main.Messaging.this_assembly;
		}

		/// <summary>
		/// Wraps a native object that already exists, so no init message is sent.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected internal BugSplat (IntPtr handle) : base (handle)
		{
			IsDirectBinding = GetType ().Assembly == BugSplatMac_Main.Messaging.this_assembly;
		}
		
		// -(instancetype)initWithDatabase:(NSString *_Nonnull)database appName:(NSString *_Nonnull)appName version:(NSString *_Nonnull)version;
		[Export ("initWithDatabase:appName:version:")]
		public BugSplat (NSString database, NSString appName, NSString version) : base (NSObjectFlag.Empty)
		{
			// All three checks run before any argument's Handle is read, so a null gives an
			// ArgumentNullException naming the parameter rather than a NullReferenceException.
			if (database == null)
				throw new ArgumentNullException ("database");
			if (appName == null)
				throw new ArgumentNullException ("appName");
			if (version == null)
				throw new ArgumentNullException ("version");
			IsDirectBinding = GetType ().Assembly == BugSplatMac_Main.Messaging.this_assembly;
			if (IsDirectBinding) {
				// The handle returned by init is stored, since an Objective-C initializer may
				// return a different object than the one allocated.
				InitializeHandle (BugSplatMac_Main.Messaging.IntPtr_objc_msgSend_IntPtr_IntPtr_IntPtr (this.Handle, selInitWithDatabase_AppName_Version_Handle, database.Handle, appName.Handle, version.Handle), selInitWithDatabase_AppName_Version_);
			} else {
				InitializeHandle (BugSplatMac_Main.Messaging.IntPtr_objc_msgSendSuper_IntPtr_IntPtr_IntPtr (this.SuperHandle, selInitWithDatabase_AppName_Version_Handle, database.Handle, appName.Handle, version.Handle), selInitWithDatabase_AppName_Version_);
			}
		}

        /// <summary>
        /// Reports the native class looked up by name in class_ptr.
        /// </summary>
        public override IntPtr ClassHandle => class_ptr;

        // -(void)addAdditionalFile:(NSString *_Nonnull)filename;
        [Export ("addAdditionalFile:")]
		public virtual void addAdditionalFile (NSString filename)
		{
			// Checked before filename.Handle is read.
			if (filename == null)
				throw new ArgumentNullException ("filename");
			if (IsDirectBinding) {
				BugSplatMac_Main.Messaging.void_objc_msgSend_IntPtr (this.Handle, selAddAdditionalFile_Handle, filename.Handle);
			} else {
				BugSplatMac_Main.Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selAddAdditionalFile_Handle, filename.Handle);
			}
		}
		
		// -(void)setQuietMode:(BOOL)quiet;
		[Export ("setQuietMode:")]
		public virtual void setQuietMode (bool quiet)
		{
			if (IsDirectBinding) {
				BugSplatMac_Main.Messaging.void_objc_msgSend_bool (this.Handle, selSetQuietMode_Handle, quiet);
			} else {
				BugSplatMac_Main.Messaging.void_objc_msgSendSuper_bool (this.SuperHandle, selSetQuietMode_Handle, quiet);
			}
		}
		
		// -(void)setSuppressReply:(BOOL)noReply;
		[Export ("setSuppressReply:")]
		public virtual void setSuppressReply (bool noReply)
		{
			if (IsDirectBinding) {
				BugSplatMac_Main.Messaging.void_objc_msgSend_bool (this.Handle, selSetSuppressReply_Handle, noReply);
			} else {
				BugSplatMac_Main.Messaging.void_objc_msgSendSuper_bool (this.SuperHandle, selSetSuppressReply_Handle, noReply);
			}
		}
		/// <summary>
		/// Resolved once when the type is initialized and reused by every call on any instance.
		/// </summary>
		static readonly IntPtr selAddAdditionalFile_Handle = Selector.GetHandle ("addAdditionalFile:");
		static readonly IntPtr selInitWithDatabase_AppName_Version_Handle = Selector.GetHandle ("initWithDatabase:appName:version:");
		static readonly IntPtr selSetQuietMode_Handle = Selector.GetHandle ("setQuietMode:");
		static readonly IntPtr selSetSuppressReply_Handle = Selector.GetHandle ("setSuppressReply:");
        /// <summary>
        /// Native class looked up by the name "BugSplat", the same name given to Register above.
        /// </summary>
        static readonly IntPtr class_ptr = Class.GetHandle("BugSplat");
    }
}
