// Stand-in for Unity's UnityEngine, which can't run here: the components the scripts use; sprites are blank placeholders half a world unit wide.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Sprite : Object {
	}

	public class AudioClip : Object {
	}

	public class Renderer : Component {
		public float size = 0.5f;

		public Bounds bounds {
			// A fixed half-unit square here; Unity sizes bounds from the sprite.
			get { return new Bounds(transform.position, new Vector3(size, size, 0)); }
		}
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);
		public int sortingOrder;
	}

	public class Collider2D : Component {
		public float size = 0.5f;
	}

	public static class Physics2D {
		public static Collider2D OverlapPoint (Vector2 point){
			return Engine.Live<Collider2D>().FirstOrDefault(c => Math.Abs(point.x - c.transform.position.x) <= c.size / 2 && Math.Abs(point.y - c.transform.position.y) <= c.size / 2);
		}
	}

	// An orthographic camera of size 3.6 on the origin, on a 1280×720 screen.
	public class Camera : Component {
		public float aspect = 16f / 9;

		public static Camera main {
			get { return Engine.Live<Camera>().FirstOrDefault(); }
		}

		public Vector3 ScreenToWorldPoint (Vector3 position){
			return new Vector3((position.x / 1280 - 0.5f) * 7.2f * aspect, (position.y / 720 - 0.5f) * 7.2f, 0);
		}
	}

	public class AudioSource : Component {
		public AudioClip clip;
		public bool loop, isPlaying;
		public float volume = 1;
		public int plays;

		public void Play (){
			// Stays playing until Stop here; Unity stops a non-looping clip at its end.
			isPlaying = true;
			plays++;
		}

		public void Stop (){
			isPlaying = false;
		}
	}

	public class GUIText : Component {
		public string text;
		public int fontSize;
	}

	// Plays its clip once: time advances by speed × deltaTime, and each event's function is sent to the object as time reaches it.
	public class Animator : Component {
		public float speed = 1, time, length = 1;
		public List<(float time, string function)> events = new List<(float, string)>();
		int next;

		internal void Advance (float deltaTime){
			if (speed <= 0 || time >= length)
				return;
			time = Math.Min(time + speed * deltaTime, length);
			while (next < events.Count && events[next].time <= time)
				gameObject.SendMessage(events[next++].function);
		}
	}
}
