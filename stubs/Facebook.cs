// Stand-in for the Facebook SDK's sign-in and sharing: no service is reached. Init completes at
// once, Login logs in, and Feed prints the post's fields.
using System;

public class FBResult { }

public static class FB {
	public static bool IsInitialized { get; private set; }
	public static bool IsLoggedIn { get; private set; }

	public static void Init(Action onInitComplete, Action<bool> onHideUnity, string authResponse) {
		IsInitialized = true;
		onInitComplete();
	}

	public static void Login(string scope, Action<FBResult> callback) {
		IsLoggedIn = true;
		Console.WriteLine("[facebook] logged in for " + scope);
		callback(new FBResult());
	}

	public static void Feed(string link = "", string linkName = "", string linkCaption = "", string linkDescription = "", string picture = "") =>
		Console.WriteLine("[facebook] feed: " + linkName + " | " + linkCaption + " | " + linkDescription + " | " + link + " | " + picture);
}
