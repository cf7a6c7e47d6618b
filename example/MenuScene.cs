// The host's part, which Unity plays in the game: builds the menu scene in code, as the scene file
// would, sends its scripts their messages and runs its frames.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Open must come before Frames so each script has had Awake and Start; State snapshots can be
/// taken at any point and compared.
/// </summary>
public class MenuScene
{
   /// <summary>The scene's objects, in the order they get their messages: services and managers first.</summary>
   public readonly List<GameObject> objects = new List<GameObject>();
   public readonly PluginManager plugins;
   public readonly MenuManager menu;
   public readonly MenuCamRotaton menuCamera;

   /// <summary>
   /// Panels the constructor shrinks to scale zero, so they start closed; a name that matches no
   /// object is ignored.
   /// </summary>
   static readonly string[] closedPanels = { "levelsPage", "Garage", "loading_Page", "Modes_panel", "packs_panel", "Store_panel", "Settings_panel" };

   public MenuScene()
   {
      // Send walks objects in list order, and Open finishes each message on all objects before the
      // next, so an Awake can count only on the Instance of scripts added above it.
      plugins = Add<PluginManager>("PluginManager");
      Add<GooglePlayGamesHandler>("GooglePlayGamesHandler");
      Add<GameDataHandler>("GameDataHandler");
      var sounds = Add<SoundsManager>("SoundsManager");
      // Set by hand as the inspector would; the single clip means only PlaySound(0) is valid, and
      // it logs "plays click" unless muted.
      sounds.audioSource = sounds.gameObject.AddComponent<AudioSource>();
      sounds.clips = new[] { new AudioClip { name = "click" } };
      Add<BridgeManager_CaltaVo>("BridgeManager_CaltaVo");
      Add<LoadingBar>("LoadingBar");
      var power = Add<PowerTweening>("PowerTweening");
      power.txt_speed = Add<Text>("txt_speed");
      power.txt_rpm = Add<Text>("txt_rpm");
      power.txt_torque = Add<Text>("txt_torque");
      power.txt_brake = Add<Text>("txt_brake");
      // Distinct names matter because State keys entries by object name; two txt_Coins objects
      // would overwrite each other's entries.
      Add<BuyPacks>("BuyPacks").txt_Coins = Add<Text>("txt_PacksCoins");
      Add<BuyStore>("BuyStore").txt_Coins = Add<Text>("txt_StoreCoins");

      menu = Add<MenuManager>("MenuPage");
      menu.gameObject.AddComponent<MenuPageHandler>();
      // Each public field with a listed type name gets a new object named after it, so field
      // lockSprite holds a Sprite named "lockSprite", the name State reports for an Image showing
      // it; array fields such as levels and MenuCars are filled below.
      foreach (var field in typeof(MenuManager).GetFields(BindingFlags.Public | BindingFlags.Instance))
      {
         object value = field.FieldType.Name switch
         {
            nameof(GameObject) => Make(field.Name),
            nameof(Transform) => Make(field.Name).transform,
            nameof(Text) => Add<Text>(field.Name),
            nameof(Image) => Add<Image>(field.Name),
            nameof(Button) => Add<Button>(field.Name),
            nameof(Sprite) => new Sprite { name = field.Name },
            _ => null
         };
         if (value != null)
         {
            field.SetValue(menu, value);
         }
      }
      // Must follow the field loop, which creates these panels.
      foreach (var panel in objects.Where(o => closedPanels.Contains(o.name)))
      {
         panel.transform.localScale = new Vector3(0, 0, 0);
      }
      // levels[0] is "level 1"; the field loop above does not match array fields.
      menu.levels = Enumerable.Range(1, 15).Select(i => Add<Image>("level " + i)).ToArray();
      Add<Text>("txt_CarPrice").transform.SetParent(menu.btnBuyCar.transform);

      menu.MenuCars = new GameObject[15];
      // Car i's speed is 180 + 10i and the other figures grow likewise, so car 2 shows 200, 6400,
      // 350 and 2200. Cars stay out of objects, so they get no messages or State entries.
      for (int i = 1; i <= 15; i++)
      {
         var car = new GameObject("Car " + i);
         var controller = car.AddComponent<RCC_CarControllerV3>();
         controller.maxspeed = 180 + 10 * i;
         controller.maxEngineRPM = 6000 + 200 * i;
         controller.engineTorque = 300 + 25 * i;
         controller.brakeTorque = 2000 + 100 * i;
         Resources.Register(car.name, car);
         menu.MenuCars[i - 1] = car;
      }
      SceneManager.sceneCountInBuildSettings = 19;

      // Comes after the field loop, which sets Garage; the start position and the default field of
      // view of 60 are the tests' reference points.
      menuCamera = Add<MenuCamRotaton>("MenuCamera");
      menuCamera.menuCam = menuCamera.gameObject.AddComponent<Camera>();
      menuCamera.transform.position = new Vector3(0, 2, -6);
      menuCamera.Menupage = menu.gameObject;
      menuCamera.Garage = menu.Garage;
   }

   GameObject Make(string name)
   {
      var obj = new GameObject(name);
      objects.Add(obj);
      return obj;
   }

   T Add<T>(string name) where T : Component, new() => Make(name).AddComponent<T>();

   /// <summary>Sends the message to every object of the scene, in order.</summary>
   public void Send(string message)
   {
      // The filter skips destroyed objects; a script's exception is not caught, so it stops the
      // message for the objects after it.
      foreach (var obj in objects.Where(o => o))
      {
         obj.SendMessage(message);
      }
   }

   /// <summary>Opens the scene as the engine loads it: Awake, Start, then one frame.</summary>
   public void Open()
   {
      Send("Awake");
      Send("Start");
      Send("Update");
   }

   /// <summary>Runs count frames; with mouseX the mouse button is held and "Mouse X" is mouseX.</summary>
   public void Frames(int count, float? mouseX = null)
   {
      // The held button and axis last for all count frames and are cleared even without mouseX, so
      // input never carries over into the next call.
      if (mouseX.HasValue)
      {
         Input.mouseButtonsHeld.Add(0);
         Input.axes["Mouse X"] = mouseX.Value;
      }
      for (int i = 0; i < count; i++)
      {
         Send("Update");
      }
      Input.mouseButtonsHeld.Clear();
      Input.axes.Clear();
   }

   /// <summary>What a player sees of each object, by object and property.</summary>
   public Dictionary<string, string> State()
   {
      var state = new Dictionary<string, string>();
      foreach (var obj in objects)
      {
         // Values are strings so two snapshots can be compared entry by entry; alpha is rounded to
         // two places, so 0.4987 shows as "0.50", and destroyed objects are still listed.
         state[obj.name + " scale"] = obj.transform.localScale.x == 0 ? "closed" : "open";
         state[obj.name + " active"] = obj.activeSelf ? "shown" : "hidden";
         if (obj.GetComponent<Text>() is Text text)
         {
            state[obj.name + " text"] = "\"" + text.text + "\"";
         }
         if (obj.GetComponent<Button>() is Button button)
         {
            state[obj.name + " interactable"] = button.interactable.ToString();
         }
         if (obj.GetComponent<Image>() is Image image)
         {
            state[obj.name + " sprite"] = image.sprite?.name ?? "none";
            state[obj.name + " alpha"] = image.color.a.ToString("F2", CultureInfo.InvariantCulture);
         }
         if (obj.GetComponent<Camera>() is Camera camera)
         {
            state[obj.name + " position"] = obj.transform.position.ToString();
            state[obj.name + " field of view"] = camera.fieldOfView.ToString("F1", CultureInfo.InvariantCulture);
         }
      }
      return state;
   }
}
