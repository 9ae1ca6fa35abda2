// Stand-in for the Unity engine's physics: box colliders centred on their transform, ray casts
// against them, and a plain Rigidbody. Trigger contacts are sent by Engine.Frame.
using System;
using System.Linq;

namespace UnityEngine
{
  public class Collider : Component
  {
    public Vector3 size = new Vector3(1, 1, 1);
    public bool isTrigger;

    internal bool Overlaps(Collider other)
    {
      Vector3 a = transform.position, b = other.transform.position;
      return Math.Abs(a.x - b.x) * 2 < size.x + other.size.x && Math.Abs(a.y - b.y) * 2 < size.y + other.size.y;
    }

    /// <summary>Where along the ray it enters the box; a ray starting inside does not hit it.</summary>
    internal float Hit(Vector3 origin, Vector3 direction)
    {
      Vector3 p = transform.position;
      float[] o = { origin.x, origin.y }, d = { direction.x, direction.y }, lo = { p.x - size.x / 2, p.y - size.y / 2 }, hi = { p.x + size.x / 2, p.y + size.y / 2 };
      float near = 0, far = float.MaxValue;
      bool inside = true;
      for (int k = 0; k < 2; k++)
      {
        inside &= o[k] >= lo[k] && o[k] <= hi[k];
        if (d[k] == 0) { if (o[k] < lo[k] || o[k] > hi[k]) return -1; continue; }
        float t1 = (lo[k] - o[k]) / d[k], t2 = (hi[k] - o[k]) / d[k];
        near = Math.Max(near, Math.Min(t1, t2));
        far = Math.Min(far, Math.Max(t1, t2));
      }
      return inside || near > far ? -1 : near;
    }
  }

  public struct RaycastHit
  {
    public Collider collider;
  }

  public static class Physics
  {
    /// <summary>Hits the nearest active collider box on the ray within distance.</summary>
    public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
    {
      hitInfo = new RaycastHit();
      float best = distance;
      direction = direction.normalized;
      foreach (var c in Engine.Colliders())
      {
        float t = c.Hit(origin, direction);
        if (t >= 0 && t <= best) { best = t; hitInfo.collider = c; }
      }
      return hitInfo.collider != null;
    }
  }

  public class Rigidbody : Component
  {
  }
}
