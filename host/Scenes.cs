// The game's scenes and prefabs as Unity's player would load them: each scene holds its manager
// and an EventSystem; the prefabs that the splash makes hold the kept singletons. What the scenes
// hold and are not written is left to placeholders (shared/DESIGN.md); what a placeholder cannot
// give (array lengths, numbers set in the inspector) is set here.
using System;
using UnityEngine;
using UnityEngine.EventSystems;

public static class Scenes
{
	/// <summary>A scene or prefab object whose content is not written.</summary>
	public static GameObject Content(string name, GameObject parent = null)
	{
		GameObject go = new GameObject(name) { IsPlaceholder = true };
		if (parent != null) go.transform.SetParent(parent.transform, false);
		return go;
	}

	static void Scene<T>(string name, Action<T> setup = null) where T : MonoBehaviour
	{
		Engine.RegisterScene(name, () =>
		{
			T manager = Content(typeof(T).Name).AddComponent<T>();
			setup?.Invoke(manager);
			new GameObject("EventSystem").AddComponent<EventSystem>();
		});
	}

	public static void Register()
	{
		Engine.Inspector = Inspect;

		Scene<SplashManager>("splash");
		Scene<TitleManager>("title");
		Scene<OpeningManager>("opening");
		Scene<MainManager>("main");
		Scene<ShopManager>("shop");
		Scene<PictureBookManager>("picturebook");
		Scene<Configuration>("configuration");
		Scene<SearchManager>("search");

		Engine.RegisterPrefab("Prefabs/AppC", () => Content("AppC"));
		Engine.RegisterPrefab("Prefabs/GlobalPragint", () =>
		{
			GameObject go = Content("GlobalPragint");
			go.AddComponent<GlobalPragin>();
			go.AddComponent<Fader>();
			return go;
		});
		Engine.RegisterPrefab("Prefabs/GlobalManager", () =>
		{
			GameObject go = Content("GlobalManager");
			GlobalManager global = go.AddComponent<GlobalManager>();
			global.mAppEndModal = Content("mAppEndModal", go);
			global.mAppEndModalMain = global.mAppEndModal.AddComponent<AppEndModal>();
			global.mAppEndModal.SetActive(false);
			go.AddComponent<GameManager>();
			go.AddComponent<GlobalParameter>();
			go.AddComponent<GlobalResource>();
			go.AddComponent<SoundManager>();
			go.AddComponent<WWWManager>();
			go.AddComponent<AppStoreManager>();
			go.AddComponent<FiveManager>();
			go.AddComponent<ImobileManager>();
			go.AddComponent<asfuriManager>();
			StaminaTime stamina = go.AddComponent<StaminaTime>();
			stamina.maxStaminaValue = 3;
			stamina.recoveryTimePerStamina = 600;
			go.AddComponent<FeverTime>();
			go.AddComponent<AdfriTime>();
			go.AddComponent<ConversationTime>();
			return go;
		});
	}

	/// <summary>Inspector numbers for components that placeholders gain.</summary>
	static void Inspect(Component c)
	{
		if (c is Tween tween) tween.duration = 0.3f;
	}
}
