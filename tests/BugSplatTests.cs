using System;
using System.Runtime.InteropServices;

using Foundation;
using Xunit;

namespace Syromex.BugSplatMac.Tests {
	// A caller's own subclass: its calls go through objc_msgSendSuper.
	class CallerBugSplat : BugSplat {
		public CallerBugSplat ()
		{
		}

		public CallerBugSplat (NSString database, NSString appName, NSString version) : base (database, appName, version)
		{
		}
	}

	public class BugSplatTests {
		const string Started = "[BugSplat initWithDatabase:MyDb appName:MyApp version:1.0]\n";

		static BugSplat Start () => new BugSplat (new NSString ("MyDb"), new NSString ("MyApp"), new NSString ("1.0"));

		// What the native BugSplat object has received, a line a message.
		static string Received (NSObject bugSplat) => Marshal.PtrToStringUTF8 (bugSplat.Handle);

		[Fact]
		public void InitWithDatabaseSendsTheThreeStrings ()
		{
			Assert.Equal (Started, Received (Start ()));
		}

		[Fact]
		public void PlainConstructorSendsInit ()
		{
			Assert.Equal ("[BugSplat init]\n", Received (new BugSplat ()));
		}

		[Fact]
		public void AddAdditionalFileAttachesEachFileInOrder ()
		{
			var bugSplat = Start ();
			bugSplat.addAdditionalFile (new NSString ("crash.log"));
			bugSplat.addAdditionalFile (new NSString ("settings.plist"));
			Assert.Equal (Started + "[BugSplat addAdditionalFile:crash.log]\n[BugSplat addAdditionalFile:settings.plist]\n", Received (bugSplat));
		}

		[Fact]
		public void SetQuietModeSendsYes ()
		{
			var bugSplat = Start ();
			bugSplat.setQuietMode (true);
			// Booleans are logged as YES or NO, so passing true must give setQuietMode:YES.
			Assert.Equal (Started + "[BugSplat setQuietMode:YES]\n", Received (bugSplat));
		}

		[Fact]
		public void SetSuppressReplySendsNo ()
		{
			var bugSplat = Start ();
			bugSplat.setSuppressReply (false);
			Assert.Equal (Started + "[BugSplat setSuppressReply:NO]\n", Received (bugSplat));
		}

		[Theory]
		[InlineData ("database")]
		[InlineData ("appName")]
		[InlineData ("version")]
		public void ConstructorRejectsANullString (string name)
		{
			var error = Assert.Throws<ArgumentNullException> (() => new BugSplat (
				name == "database" ? null : new NSString ("MyDb"),
				name == "appName" ? null : new NSString ("MyApp"),
				name == "version" ? null : new NSString ("1.0")));
			// ParamName must equal the binding's own parameter name; for example, a null second
			// argument must report appName.
			Assert.Equal (name, error.ParamName);
		}

		[Fact]
		public void AddAdditionalFileRejectsNullAndSendsNothing ()
		{
			var bugSplat = Start ();
			var error = Assert.Throws<ArgumentNullException> (() => bugSplat.addAdditionalFile (null));
			Assert.Equal ("filename", error.ParamName);
			// A log that still holds only Started shows that the null check ran before any message
			// was sent.
			Assert.Equal (Started, Received (bugSplat));
		}

		[Fact]
		public void SubclassSendsThroughSuper ()
		{
			var plain = new CallerBugSplat ();
			var bugSplat = new CallerBugSplat (new NSString ("MyDb"), new NSString ("MyApp"), new NSString ("1.0"));
			bugSplat.addAdditionalFile (new NSString ("crash.log"));
			bugSplat.setQuietMode (false);
			bugSplat.setSuppressReply (true);
			// A subclass object reports IsDirectBinding as false, yet its log must match a plain
			// object's line for line.
			Assert.False (bugSplat.IsDirectBinding);
			Assert.Equal ("[BugSplat init]\n", Received (plain));
			Assert.Equal (Started + "[BugSplat addAdditionalFile:crash.log]\n[BugSplat setQuietMode:NO]\n[BugSplat setSuppressReply:YES]\n", Received (bugSplat));
		}
	}
}
