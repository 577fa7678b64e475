// Stands in for the Unity engine: the built-in components that src/ uses, touch input, and the UI and event-system types.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class CapsuleCollider : Collider { }

	public class Camera : Behaviour
	{
		public static Camera main;
		public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
	}

	public class Canvas : Behaviour
	{
		public Camera worldCamera;
	}

	/// <summary>Keeps its parameters and the state it last played; the host raises its animation events.</summary>
	public class Animator : Behaviour
	{
		Dictionary<string, int> parameters = new Dictionary<string, int>();
		public string state;

		public void SetBool(string name, bool value) { parameters[name] = value ? 1 : 0; }
		public bool GetBool(string name) { return GetInteger(name) == 1; }
		public void SetInteger(string name, int value) { parameters[name] = value; }
		public int GetInteger(string name) { return parameters.TryGetValue(name, out var v) ? v : 0; }
		public void Play(string stateName, int layer, float normalizedTime) { state = stateName; }
	}

	/// <summary>Keeps only whether it plays.</summary>
	public class ParticleSystem : Component
	{
		public bool isPlaying;
		public void Play() { isPlaying = true; }
		public void Clear() { }
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	/// <summary>The speaker's stand-in: each sound that starts is written as one line.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop, isPlaying;

		public void Play() { isPlaying = true; Speaker(clip, volume); }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip, float volumeScale) { Speaker(clip, volume * volumeScale); }

		static void Speaker(AudioClip clip, float volume) { Console.WriteLine("sound " + clip?.name + " " + volume.ToString("0.###", System.Globalization.CultureInfo.InvariantCulture)); }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	/// <summary>There is no touch screen here: the host hands touches to buttons and drags itself.</summary>
	public static class Input
	{
		public static int touchCount => 0;
		public static Touch GetTouch(int index) { return new Touch(); }
	}

	public struct RaycastHit2D
	{
		public Transform transform;
	}

	public static class Physics2D
	{
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) { return new RaycastHit2D(); }
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		float fill = 1;

		/// <summary>Kept within 0..1, as the engine keeps it.</summary>
		public float fillAmount { get { return fill; } set { fill = Math.Clamp(value, 0f, 1f); } }
	}

	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Button : Behaviour
	{
		public ButtonClickedEvent onClick = new ButtonClickedEvent();

		public class ButtonClickedEvent
		{
			List<Action> calls = new List<Action>();
			public void AddListener(Action call) { calls.Add(call); }
			public void Invoke() { foreach (var call in calls.ToArray()) call(); }
		}
	}
}

namespace UnityEngine.EventSystems
{
	public interface IBeginDragHandler { void OnBeginDrag(PointerEventData eventData); }

	public interface IDragHandler { void OnDrag(PointerEventData eventData); }

	public class PointerEventData
	{
		public Vector2 delta;
	}
}
