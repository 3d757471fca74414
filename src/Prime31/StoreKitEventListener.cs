using UnityEngine;

namespace Prime31
{
	/// <summary>
	/// ストアイベントの受け取り（空）.
	/// </summary>
	public class StoreKitEventListener : MonoBehaviour
	{
	}
}
