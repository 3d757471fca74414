// Stand-in for Prime31's P31RestKit library: src/ only names the namespace in `using P31RestKit;`
// (StaminaTime.cs, WWWManager.cs, Configuration.cs) and calls nothing in it, so it holds one
// internal placeholder class, there only so that the namespace exists.
namespace P31RestKit
{
	internal static class NamespacePlaceholder
	{
	}
}
