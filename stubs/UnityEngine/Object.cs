// Stand-in for the Unity engine's objects and components: GameObjects hold components, and
// SendMessage calls a script's method by name, as the engine starts its scripts. No rendering.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine
{
   public class Object
   {
      public string name;
      bool destroyed;

      public static implicit operator bool(Object obj) => obj is not null && !obj.destroyed;

      /// <summary>
      /// Only marks the object, at once, unlike Unity, which removes it after the current frame; it
      /// then tests false but stays in every list.
      /// </summary>
      public static void Destroy(Object obj) => obj.destroyed = true;

      /// <summary>A copy of original and its components, placed at the given pose.</summary>
      public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
      {
         var copy = new GameObject(original.name);
         foreach (var component in original.components.Skip(1))
         {
            copy.Add((Component)component.MemberwiseClone());
         }
         copy.transform.position = position;
         copy.transform.rotation = rotation;
         copy.transform.localScale = original.transform.localScale;
         return copy;
      }
   }

   public class Component : Object
   {
      public GameObject gameObject { get; internal set; }
      public Transform transform => gameObject.transform;
      public T GetComponent<T>() => gameObject.GetComponent<T>();
      public void SendMessage(string methodName) => gameObject.SendMessage(methodName);
   }

   public class MonoBehaviour : Component { }

   public class GameObject : Object
   {
      internal readonly List<Component> components = new List<Component>();

      public GameObject(string name)
      {
         this.name = name;
         transform = AddComponent<Transform>();
      }

      public Transform transform { get; }
      public GameObject gameObject => this;
      public bool activeSelf { get; private set; } = true;

      public void SetActive(bool value) => activeSelf = value;

      public T AddComponent<T>() where T : Component, new() => Add(new T());

      internal T Add<T>(T component) where T : Component
      {
         component.gameObject = this;
         components.Add(component);
         return component;
      }

      public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

      /// <summary>Calls the method of that name, private ones too, on each script of this object.</summary>
      public void SendMessage(string methodName)
      {
         // A message no script defines is skipped silently, unlike Unity, which by default logs an
         // error when no receiver is found.
         const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
         foreach (var script in components.OfType<MonoBehaviour>().ToList())
         {
            script.GetType().GetMethod(methodName, flags, null, Type.EmptyTypes, null)
               ?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, null, null);
         }
      }
   }

   public class Transform : Component
   {
      readonly List<Transform> children = new List<Transform>();
      public Vector3 position;
      public Quaternion rotation = Quaternion.identity;
      public Vector3 localScale = new Vector3(1, 1, 1);

      /// <summary>
      /// Only adds to the new parent's list, unlike Unity, which also takes it from its old parent.
      /// </summary>
      public void SetParent(Transform parent) => parent.children.Add(this);

      public Transform GetChild(int index) => children[index];

      /// <summary>Turns the position and rotation by angle degrees about axis through point.</summary>
      public void RotateAround(Vector3 point, Vector3 axis, float angle)
      {
         var turn = N.Quaternion.CreateFromAxisAngle(N.Vector3.Normalize(axis), angle * MathF.PI / 180);
         position = (N.Vector3)point + N.Vector3.Transform((N.Vector3)position - point, turn);
         rotation = turn * (N.Quaternion)rotation;
      }
   }

   public class Camera : Component
   {
      public float fieldOfView = 60;
   }
}
