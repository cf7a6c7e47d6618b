// The start: plays Unity's part for the menu scene. Each line of standard input is a click, as a
// button calls a public method of MenuManager ("NextCar", "LevelClick 2"); "frames N" runs N
// frames and "frames N X" holds the mouse button down with "Mouse X" at X during them. After each
// line it prints what changed in the scene. At the end of input the game data is saved.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

var scene = new MenuScene();
var state = scene.State();
Console.WriteLine("Menu scene opens");
scene.Open();
state = PrintChanges(scene, state);

string line;
while ((line = Console.ReadLine()) != null)
{
   var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
   if (words.Length == 0)
   {
      continue;
   }
   Console.WriteLine("> " + line.Trim());
   if (words[0] == "frames")
   {
      float mouseX = 0;
      if (words.Length is < 2 or > 3 || !int.TryParse(words[1], out int count) || count < 0 ||
          words.Length == 3 && !float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out mouseX))
      {
         Console.WriteLine("usage: frames N [MouseX]");
         continue;
      }
      scene.Frames(count, words.Length == 3 ? mouseX : null);
   }
   else if (Click(scene.menu, words))
   {
      scene.Frames(1);
   }
   state = PrintChanges(scene, state);
}
scene.Send("OnApplicationQuit");
Console.WriteLine("Game data saved");

/// Calls the public method of MenuManager named by the first word with the other words as its
/// arguments; prints a short error and returns false when there is no such method or an argument
/// does not fit.
static bool Click(MenuManager menu, string[] words)
{
   var method = typeof(MenuManager).GetMethod(words[0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
   if (method == null)
   {
      Console.WriteLine("unknown click: " + words[0]);
      return false;
   }
   var parameters = method.GetParameters();
   if (parameters.Length != words.Length - 1)
   {
      Console.WriteLine(words[0] + " takes " + parameters.Length + " argument(s): " +
                        string.Join(", ", parameters.Select(p => p.ParameterType.Name + " " + p.Name)));
      return false;
   }
   object[] arguments;
   try
   {
      arguments = parameters.Select((p, i) => Convert.ChangeType(words[i + 1], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
   }
   catch (Exception e) when (e is FormatException || e is OverflowException)
   {
      Console.WriteLine("bad argument for " + words[0] + ": " + e.Message);
      return false;
   }
   try
   {
      method.Invoke(menu, BindingFlags.DoNotWrapExceptions, null, arguments, null);
   }
   catch (Exception e)
   {
      // The engine logs a script's exception and goes on with the next frame.
      Console.WriteLine(e.GetType().Name + " in " + words[0] + ": " + e.Message);
   }
   return true;
}

static Dictionary<string, string> PrintChanges(MenuScene scene, Dictionary<string, string> before)
{
   var after = scene.State();
   foreach (var (key, value) in after.Where(entry => before[entry.Key] != entry.Value))
   {
      Console.WriteLine("  " + key + ": " + value);
   }
   return after;
}
