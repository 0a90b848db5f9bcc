// Stand-in for Unity's 2D physics: Rigidbody2D velocity moving its object each fixed step,
// circle and box colliders (unrotated, scaled by their object) and the three queries the game makes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public bool isKinematic;
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 offset;

		internal Vector2 Centro
		{
			get { Vector3 s = transform.lossyScale; return (Vector2)transform.position + new Vector2(offset.x * s.x, offset.y * s.y); }
		}

		// Distance along the unit direction from origen at which a circle of radius r first touches
		// this collider; 0 if it already does; negative if never.
		internal virtual float Barrido(Vector2 origen, float r, Vector2 dir) { return -1f; }
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
		internal float Radio { get { Vector3 s = transform.lossyScale; return radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Abs(s.y)); } }

		internal override float Barrido(Vector2 origen, float r, Vector2 dir)
		{
			float total = Radio + r;
			Vector2 d = Centro - origen;
			if (d.sqrMagnitude <= total * total) return 0f;
			float proy = Vector2.Dot(d, dir);
			float perp = d.sqrMagnitude - proy * proy;
			if (proy <= 0 || perp > total * total) return -1f;
			return proy - Mathf.Sqrt(total * total - perp);
		}
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = Vector2.one;
		internal Vector2 Mitad { get { Vector3 s = transform.lossyScale; return new Vector2(size.x * Mathf.Abs(s.x) / 2f, size.y * Mathf.Abs(s.y) / 2f); } }

		internal override float Barrido(Vector2 origen, float r, Vector2 dir)
		{
			Vector3 s = transform.lossyScale;
			Vector2 c = Centro;
			float hx = size.x * Mathf.Abs(s.x) / 2f + r, hy = size.y * Mathf.Abs(s.y) / 2f + r;
			Vector2 min = new Vector2(c.x - hx, c.y - hy), max = new Vector2(c.x + hx, c.y + hy);
			if (origen.x >= min.x && origen.x <= max.x && origen.y >= min.y && origen.y <= max.y) return 0f;
			float entrada = 0f, salida = float.MaxValue;
			for (int eje = 0; eje < 2; eje++)
			{
				float o = eje == 0 ? origen.x : origen.y, d = eje == 0 ? dir.x : dir.y;
				float lo = eje == 0 ? min.x : min.y, hi = eje == 0 ? max.x : max.y;
				if (Mathf.Abs(d) < 1e-7f) { if (o < lo || o > hi) return -1f; continue; }
				float t1 = (lo - o) / d, t2 = (hi - o) / d;
				entrada = Mathf.Max(entrada, Mathf.Min(t1, t2));
				salida = Mathf.Min(salida, Mathf.Max(t1, t2));
			}
			return entrada <= salida ? entrada : -1f;
		}
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
		public Vector2 point;
		public float distance;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public static class Physics2D
	{
		static IEnumerable<Collider2D> Colliders()
		{
			foreach (GameObject go in Host.Objetos())
				if (go.activeInHierarchy && go.layer != 2)
					foreach (Component c in go.componentes)
						if (c is Collider2D col && col.enabled && !col.destroyed) yield return col;
		}

		// Moves every body by its velocity: one fixed step.
		internal static void Paso()
		{
			foreach (GameObject go in Host.Objetos())
				if (go.activeInHierarchy)
				{
					Rigidbody2D rb = go.GetComponent<Rigidbody2D>();
					// Velocity alone moves the body: no gravity, drag or collision response is
					// applied and isKinematic is ignored, unlike Unity's Rigidbody2D, which falls
					// under gravity by default.
					if (rb != null && rb.velocity != Vector2.zero)
						go.transform.position += (Vector3)(rb.velocity * Host.PasoFijo);
				}
			Contactos();
		}

		static HashSet<(Collider2D, Collider2D)> tocando = new HashSet<(Collider2D, Collider2D)>();

		// Trigger messages after the step: every overlapping pair with a trigger and a body (on its
		// object or a parent), unless both hang from the same body.
		static void Contactos()
		{
			List<Collider2D> cols = new List<Collider2D>();
			foreach (GameObject go in Host.Objetos())
				if (go.activeInHierarchy)
					foreach (Component c in go.componentes)
						if (c is Collider2D col && col.enabled && !col.destroyed) cols.Add(col);
			HashSet<(Collider2D, Collider2D)> ahora = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < cols.Count; i++)
				for (int j = i + 1; j < cols.Count; j++)
				{
					Collider2D a = cols[i], b = cols[j];
					Rigidbody2D ca = Cuerpo(a.transform), cb = Cuerpo(b.transform);
					// Pairs without a trigger are skipped, so OnCollision messages are never sent,
					// unlike Unity.
					if (!(a.isTrigger || b.isTrigger) || (ca == null && cb == null) || ca == cb || !Tocan(a, b)) continue;
					ahora.Add((a, b));
					Avisar(a, b, tocando.Contains((a, b)) || tocando.Contains((b, a)) ? "OnTriggerStay2D" : "OnTriggerEnter2D");
				}
			foreach ((Collider2D a, Collider2D b) in tocando)
				if (!ahora.Contains((a, b)) && !ahora.Contains((b, a))) Avisar(a, b, "OnTriggerExit2D");
			tocando = ahora;
		}

		static Rigidbody2D Cuerpo(Transform t)
		{
			Rigidbody2D rb = t.GetComponent<Rigidbody2D>();
			return rb != null || t.parent == null ? rb : Cuerpo(t.parent);
		}

		static bool Tocan(Collider2D a, Collider2D b)
		{
			if (a is CircleCollider2D c) return b.Barrido(c.Centro, c.Radio, Vector2.right) == 0f;
			if (b is CircleCollider2D d) return a.Barrido(d.Centro, d.Radio, Vector2.right) == 0f;
			Vector2 ma = ((BoxCollider2D)a).Mitad, mb = ((BoxCollider2D)b).Mitad, dc = a.Centro - b.Centro;
			return Mathf.Abs(dc.x) <= ma.x + mb.x && Mathf.Abs(dc.y) <= ma.y + mb.y;
		}

		// To both sides' scripts (disabled ones too, as Unity does), once they have started.
		static void Avisar(Collider2D a, Collider2D b, string mensaje)
		{
			foreach ((Collider2D uno, Collider2D otro) in new[] { (a, b), (b, a) })
				if (!uno.destroyed && uno.gameObject.activeInHierarchy)
					foreach (Component c in uno.gameObject.componentes.ToArray())
						if (c is MonoBehaviour mb && !mb.destroyed && (mb.iniciado || !mb.enabled)) Host.Enviar(mb, mensaje, otro);
		}

		public static RaycastHit2D[] CircleCastAll(Vector2 origin, float radius, Vector2 direction)
		{
			Vector2 dir = direction.normalized;
			List<RaycastHit2D> hits = new List<RaycastHit2D>();
			foreach (Collider2D col in Colliders())
			{
				float d = direction == Vector2.zero ? (col.Barrido(origin, radius, Vector2.right) == 0f ? 0f : -1f) : col.Barrido(origin, radius, dir);
				// The point lies along the cast at d + radius from origin, which need not be the
				// contact point on the collider's surface that Unity reports.
				if (d >= 0f) hits.Add(new RaycastHit2D { collider = col, distance = d, point = origin + dir * (d + radius) });
			}
			hits.Sort((a, b) => a.distance.CompareTo(b.distance));
			return hits.ToArray();
		}

		// Only the hits within distance along the direction.
		public static RaycastHit2D[] CircleCastAll(Vector2 origin, float radius, Vector2 direction, float distance)
		{
			return System.Array.FindAll(CircleCastAll(origin, radius, direction), h => h.distance <= distance);
		}

		public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction)
		{
			return CircleCastAll(origin, 0f, direction);
		}

		public static Collider2D[] OverlapCircleAll(Vector2 point, float radius)
		{
			List<Collider2D> lista = new List<Collider2D>();
			foreach (RaycastHit2D h in CircleCastAll(point, radius, Vector2.zero)) lista.Add(h.collider);
			return lista.ToArray();
		}
	}
}
