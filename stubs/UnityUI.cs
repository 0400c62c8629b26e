// Stand-in for UnityEngine.UI (Image, Button), UnityEngine.EventSystems (the pointer and drag handler interfaces,
// PointerEventData), UnityEngine.Events (UnityEvent) and UnityEngine.SceneManagement (SceneManager, Scene).
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

	public class UnityEvent
	{
		readonly List<UnityAction> listeners = new List<UnityAction>();
		public void AddListener(UnityAction call) => listeners.Add(call);
		public void Invoke() { foreach (var l in listeners.ToArray()) l(); }
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData
	{
		public Vector2 position { get; set; }
		public Vector2 delta { get; set; }
	}

	public interface IEventSystemHandler { }
	public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
	public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
	public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
	public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
	public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
	public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	/// <summary>A click on an enabled, interactable Button invokes onClick.</summary>
	public class Button : Behaviour, EventSystems.IPointerClickHandler
	{
		public bool interactable = true;
		public Events.UnityEvent onClick { get; } = new Events.UnityEvent();

		public void OnPointerClick(EventSystems.PointerEventData eventData)
		{
			if (enabled && interactable && gameObject.activeInHierarchy) onClick.Invoke();
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single, Additive }

	public struct Scene
	{
		public Scene(string name) { this.name = name; }
		public string name { get; }
	}

	public static class SceneManager
	{
		internal static Scene active;
		public static event Events.UnityAction<Scene, LoadSceneMode> sceneLoaded;

		/// <summary>At the end of the frame the old scene goes (but what DontDestroyOnLoad keeps) and this one is composed.</summary>
		public static void LoadScene(string sceneName) => Engine.LoadScene(sceneName);
		public static Scene GetActiveScene() => active;
		/// <summary>
		/// Every load is reported as LoadSceneMode.Single in this stub, whereas Unity passes the
		/// mode the scene was actually loaded with, so an additive load reports Additive there.
		/// </summary>
		internal static void RaiseLoaded() => sceneLoaded?.Invoke(active, LoadSceneMode.Single);
	}
}
