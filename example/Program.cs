// Starts BugSplat as a Mac app does: dotnet run --project example -- DATABASE APPNAME VERSION [FILE...] [--quiet] [--no-reply]
using System;
using System.Linq;

using Foundation;
using Syromex.BugSplatMac;

if (args.Length < 3) {
	Console.Error.WriteLine ("usage: DATABASE APPNAME VERSION [FILE...] [--quiet] [--no-reply]");
	return 1;
}
var bugSplat = new BugSplat (new NSString (args [0]), new NSString (args [1]), new NSString (args [2]));
// Arguments after the first three are files unless they start with "--", so flags may sit anywhere
// among them.
foreach (var file in args.Skip (3).Where (arg => !arg.StartsWith ("--")))
	bugSplat.addAdditionalFile (new NSString (file));
bugSplat.setQuietMode (args.Contains ("--quiet"));
bugSplat.setSuppressReply (args.Contains ("--no-reply"));
return 0;
