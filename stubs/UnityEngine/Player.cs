/*
 * Stand-in for the Unity player loop and its 2D physics (the engine is not rebuilt). The host
 * registers scene builders, marks prefabs, sets the mouse button and runs frames with Step.
 * Physics is plain: gravity and velocity move each Rigidbody2D, and one with a BoxCollider2D is
 * stopped by the axis-aligned boxes of objects with no Rigidbody2D.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Player
	{
		// The scene's objects, children included, in creation order; prefabs are not among them.
		public static List<GameObject> objects = new List<GameObject>();
		// Names of the objects whose AudioSource started playing; the host reads and clears it.
		public static List<string> heard = new List<string>();
		public static bool mouseHeld;
		internal static bool down, held, up;
		internal static float time;
		internal static List<(MonoBehaviour behaviour, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
		internal static List<Object> doomed = new List<Object>();
		internal static string loading;
		static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		const float eps = 0.001f;

		public static void AddScene(string name, Action build)
		{
			scenes[name] = build;
		}

		// Every object of the scene goes, then the scene's builder runs.
		public static void Load(string name)
		{
			doomed.AddRange(objects);
			sweep();
			invokes.Clear();
			scenes[name]();
		}

		// Takes a prefab and its children out of the scene: they take part in nothing until copied.
		public static void MakePrefab(GameObject prefab)
		{
			objects.Remove(prefab);
			foreach (Transform child in prefab.transform.children)
			{
				MakePrefab(child.gameObject);
			}
		}

		public static void Step(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			time += deltaTime;
			down = mouseHeld && !held;
			up = held && !mouseHeld;
			held = mouseHeld;
			foreach (MonoBehaviour b in behaviours())
			{
				if (!b.enabledCalled)
				{
					b.enabledCalled = true;
					call(b, "OnEnable");
				}
				if (!b.started)
				{
					b.started = true;
					call(b, "Start");
				}
			}
			physics(deltaTime);
			foreach (MonoBehaviour b in behaviours())
			{
				call(b, "Update");
			}
			foreach (var i in invokes.Where(i => i.due <= time).OrderBy(i => i.due).ToList())
			{
				invokes.Remove(i);
				if (i.behaviour != null)
				{
					call(i.behaviour, i.method);
				}
			}
			sweep();
			if (loading != null)
			{
				string name = loading;
				loading = null;
				Load(name);
			}
		}

		// Checked as they are reached, so that a behaviour switched off earlier in the frame is left out.
		static IEnumerable<MonoBehaviour> behaviours()
		{
			return objects.ToList().Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>());
		}

		static void call(MonoBehaviour b, string method, params object[] args)
		{
			MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			m?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args.Length == 0 ? null : args, null);
		}

		// SetActive calls OnEnable at once on an object that becomes active.
		internal static void enable(GameObject o, bool value)
		{
			foreach (MonoBehaviour b in o.GetComponents<MonoBehaviour>())
			{
				b.enabledCalled = value;
				if (value)
				{
					call(b, "OnEnable");
				}
			}
			foreach (Transform child in o.transform.children.ToList())
			{
				if (child.gameObject.activeSelf)
				{
					enable(child.gameObject, value);
				}
			}
		}

		static void sweep()
		{
			foreach (Object o in doomed.ToList())
			{
				kill(o);
			}
			doomed.Clear();
		}

		static void kill(Object o)
		{
			o.destroyed = true;
			if (o is GameObject g)
			{
				objects.Remove(g);
				g.transform.parent?.children.Remove(g.transform);
				foreach (Component c in g.components)
				{
					c.destroyed = true;
				}
				foreach (Transform child in g.transform.children.ToList())
				{
					kill(child.gameObject);
				}
			}
		}

		static void physics(float dt)
		{
			List<GameObject> live = objects.Where(o => o.activeInHierarchy).ToList();
			List<BoxCollider2D> boxes = live.Where(o => o.GetComponent<Rigidbody2D>() == null).SelectMany(o => o.GetComponents<BoxCollider2D>()).ToList();
			foreach (GameObject o in live)
			{
				Rigidbody2D body = o.GetComponent<Rigidbody2D>();
				if (body == null)
				{
					continue;
				}
				BoxCollider2D box = o.GetComponent<BoxCollider2D>();
				List<BoxCollider2D> near = box == null ? new List<BoxCollider2D>() : boxes;
				Transform t = o.transform;
				bool atRest = body.velocity.x == 0 && body.velocity.y == 0 && near.Any(b => Math.Abs(gap(box, b).y) < eps && gap(box, b).x < -eps && t.position.y > b.transform.position.y);
				if (!atRest)
				{
					body.velocity = new Vector2(body.velocity.x + Physics2D.gravity.x * dt, body.velocity.y + Physics2D.gravity.y * dt);
					float bottom = box == null ? 0 : t.position.y - box.size.y / 2;
					t.position += new Vector3(body.velocity.x * dt, body.velocity.y * dt);
					t.rotation = Quaternion.Euler(0, 0, t.rotation.eulerAngles.z + body.angularVelocity * dt);
					foreach (BoxCollider2D b in near.Where(b => gap(box, b).x < -eps && gap(box, b).y < -eps))
					{
						Vector3 p = t.position;
						Vector3 q = b.transform.position;
						if (bottom >= q.y + b.size.y / 2 - eps)
						{
							// Came down from above: set on the box's top, at rest.
							p.y = q.y + (b.size.y + box.size.y) / 2;
							body.velocity = Vector2.zero;
							body.angularVelocity = 0;
						}
						else
						{
							p.x = q.x + (p.x < q.x ? -1 : 1) * (b.size.x + box.size.x) / 2;
							body.velocity = new Vector2(0, body.velocity.y);
						}
						t.position = p;
					}
				}
				List<BoxCollider2D> contacts = near.Where(b => gap(box, b).x < eps && gap(box, b).y < eps).ToList();
				foreach (BoxCollider2D b in contacts.Except(body.contacts))
				{
					foreach (MonoBehaviour m in o.GetComponents<MonoBehaviour>())
					{
						call(m, "OnCollisionEnter2D", new Collision2D());
					}
				}
				body.contacts = contacts;
			}
		}

		// How far apart two boxes are on each axis; negative where they overlap.
		static Vector2 gap(BoxCollider2D a, BoxCollider2D b)
		{
			Vector3 d = a.transform.position - b.transform.position;
			return new Vector2(Math.Abs(d.x) - (a.size.x + b.size.x) / 2, Math.Abs(d.y) - (a.size.y + b.size.y) / 2);
		}
	}
}
