// Stand-in for the Unity engine's maths types; the rotation maths is handed on to System.Numerics.
using System;
using N = System.Numerics;

namespace UnityEngine
{
   /// <summary>
   /// This stub has no == operator, unlike Unity, whose Vector3 == counts very close vectors as
   /// equal; positions here are compared through ToString.
   /// </summary>
   public struct Vector3
   {
      public float x, y, z;

      public Vector3(float x, float y, float z)
      {
         this.x = x;
         this.y = y;
         this.z = z;
      }

      public static Vector3 up => new Vector3(0, 1, 0);

      public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => N.Vector3.Lerp(a, b, Mathf.Clamp(t, 0f, 1f));

      public static implicit operator N.Vector3(Vector3 v) => new N.Vector3(v.x, v.y, v.z);
      public static implicit operator Vector3(N.Vector3 v) => new Vector3(v.X, v.Y, v.Z);

      public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
   }

   public struct Quaternion
   {
      public float x, y, z, w;

      public static Quaternion identity => N.Quaternion.Identity;

      public static Quaternion Lerp(Quaternion a, Quaternion b, float t) => N.Quaternion.Lerp(a, b, Mathf.Clamp(t, 0f, 1f));

      public static implicit operator N.Quaternion(Quaternion q) => new N.Quaternion(q.x, q.y, q.z, q.w);
      public static implicit operator Quaternion(N.Quaternion q) => new Quaternion { x = q.X, y = q.Y, z = q.Z, w = q.W };
   }

   public struct Color
   {
      public float r, g, b, a;

      public Color(float r, float g, float b, float a)
      {
         this.r = r;
         this.g = g;
         this.b = b;
         this.a = a;
      }
   }

   public static class Mathf
   {
      public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp(t, 0f, 1f);
      public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
      public static int Clamp(int value, int min, int max) => Math.Clamp(value, min, max);
   }
}
