// Stand-in for Unity's built-in components (UnityEngine): Animator, AudioSource, Camera, SpriteRenderer, GUIText, and art.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class Sprite : Object { }

	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}

	// The text sits in viewport space (0..1), as Unity's GUIText does.
	public class GUIText : Behaviour
	{
		public string text = "";
		public int fontSize;
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main
		{
			get
			{
				GameObject o = GameObject.FindGameObjectsWithTag("MainCamera").FirstOrDefault(g => g.GetComponent<Camera>() != null);
				return o == null ? null : o.GetComponent<Camera>();
			}
		}

		public float aspect { get { return (float)Screen.width / Screen.height; } }

		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) / (2 * orthographicSize * aspect) + 0.5f, (p.y - c.y) / (2 * orthographicSize) + 0.5f, p.z - c.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 v = WorldToViewportPoint(p);
			return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
		}
	}

	// Keeps the parameters the scripts set and fires the clip events the host gives it
	// (Unity's animator controllers, which would fire them, are editor assets).
	public class Animator : Behaviour
	{
		class ClipEvent
		{
			public string function;
			public Func<Animator, bool> test;
			public float interval, timer;
			public bool held;
		}

		Dictionary<string, object> parameters = new Dictionary<string, object>();
		List<ClipEvent> events = new List<ClipEvent>();

		public void SetBool(string name, bool value) { parameters[name] = value; }
		public void SetFloat(string name, float value) { parameters[name] = value; }
		public void SetInteger(string name, int value) { parameters[name] = value; }
		public bool GetBool(string name) { object v; return parameters.TryGetValue(name, out v) && (bool)v; }
		public float GetFloat(string name) { object v; return parameters.TryGetValue(name, out v) ? (float)v : 0f; }

		// Host side: a function fired every interval seconds while the test holds.
		public void AddEvent(string function, Func<Animator, bool> test, float interval)
		{
			events.Add(new ClipEvent { function = function, test = test, interval = interval });
		}

		// Host side: a function fired once each time the test turns true.
		public void AddEvent(string function, Func<Animator, bool> test)
		{
			AddEvent(function, test, 0f);
		}

		internal void Tick(float deltaTime)
		{
			if (!enabled) return;
			foreach (ClipEvent e in events)
			{
				bool holds = e.test(this);
				if (e.interval > 0)
				{
					e.timer = holds ? e.timer + deltaTime : 0f;
					if (e.timer >= e.interval)
					{
						e.timer -= e.interval;
						Fire(e.function);
					}
				}
				else if (holds && !e.held) Fire(e.function);
				e.held = holds;
			}
		}

		void Fire(string function)
		{
			try { Host.Send(gameObject, function, null, true); }
			catch (Exception e) { Host.Error(e.GetType().Name + ": " + e.Message); }
		}

		internal override Component Clone()
		{
			Animator copy = (Animator)base.Clone();
			copy.parameters = new Dictionary<string, object>(parameters);
			copy.events = events.Select(e => new ClipEvent { function = e.function, test = e.test, interval = e.interval }).ToList();
			return copy;
		}
	}
}
