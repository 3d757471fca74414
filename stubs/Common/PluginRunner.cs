// Not a stand-in for a plug-in: the hidden component that the ad stand-ins (Five, Adfurikun) run
// their waits on, so that "a few seconds" of a video pass in the engine's simulated game time.
// Each plug-in makes its own object, kept across scene loads like the plug-ins' own objects.
using UnityEngine;

internal class PluginRunner : MonoBehaviour
{
	// Makes a new, kept object of that name holding a runner.
	public static PluginRunner Create( string name )
	{
		GameObject obj = new GameObject( name );
		Object.DontDestroyOnLoad( obj );
		return obj.AddComponent< PluginRunner >();
	}
}
