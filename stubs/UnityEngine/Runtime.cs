// Stand-in for the Unity engine's runtime services: time, input, chance, logging, files, JSON,
// resources, scenes and sound. Each answers what the host has set; no window, device or network.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
   /// <summary>
   /// deltaTime is fixed at one sixtieth, unlike Unity's, which is measured each frame, so 60
   /// frames are exactly one second.
   /// </summary>
   public static class Time
   {
      /// <summary>One frame of the host.</summary>
      public static float deltaTime = 1f / 60;
      public static float timeScale = 1;
   }

   public static class Input
   {
      public static readonly HashSet<int> mouseButtonsHeld = new HashSet<int>();
      public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

      public static bool GetMouseButton(int button) => mouseButtonsHeld.Contains(button);
      /// <summary>
      /// An axis never set gives 0, unlike Unity, which throws for an axis not in its input
      /// settings.
      /// </summary>
      public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
   }

   public static class Random
   {
      static readonly System.Random generator = new System.Random();

      /// <summary>From min up to max, max excluded.</summary>
      public static int Range(int min, int max) => generator.Next(min, max);
   }

   public static class Debug
   {
      public static void Log(object message) => Console.WriteLine(message);
   }

   public static class Application
   {
      public static string persistentDataPath = Directory.GetCurrentDirectory();

      public static void OpenURL(string url) => Debug.Log("Application: open " + url);
   }

   public static class JsonUtility
   {
      static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

      public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, options);
      public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), options);
   }

   public static class Resources
   {
      static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

      public static void Register(string path, Object asset) => assets[path] = asset;

      public static Object Load(string path, Type systemTypeInstance) =>
         assets.TryGetValue(path, out var asset) && systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
   }

   public class Sprite : Object { }

   public class AudioClip : Object { }

   public class AudioSource : Component
   {
      public bool mute;

      public void PlayOneShot(AudioClip clip)
      {
         if (!mute)
         {
            Debug.Log("AudioSource: plays " + clip.name);
         }
      }
   }
}

namespace UnityEngine.SceneManagement
{
   public static class SceneManager
   {
      public static int sceneCountInBuildSettings;
      /// <summary>The build index of the scene last asked for; -1 before any.</summary>
      public static int loadedScene = -1;

      /// <summary>
      /// Only records the index, unlike Unity, which rejects one outside the build settings.
      /// </summary>
      public static void LoadScene(int sceneBuildIndex)
      {
         loadedScene = sceneBuildIndex;
         Debug.Log("SceneManager: loads scene " + sceneBuildIndex);
      }
   }
}

namespace UnityEngine.UI
{
   public class Image : Component
   {
      public Color color = new Color(1, 1, 1, 1);
      public Sprite sprite;
   }

   public class Text : Component
   {
      public string text = "";
   }

   public class Button : Component
   {
      public bool interactable = true;
   }
}
