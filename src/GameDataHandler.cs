using System.IO;
using UnityEngine;

/// <summary>
/// Loads the game data from GameData.json at Awake, or starts a new game, and saves it at quit.
/// </summary>
public class GameDataHandler : MonoBehaviour
{
   public static GameDataHandler Instance;
   public GameData GameData;

   string FilePath => Path.Combine(Application.persistentDataPath, "GameData.json");

   void Awake()
   {
      Instance = this;
      GameData = File.Exists(FilePath) ? JsonUtility.FromJson<GameData>(File.ReadAllText(FilePath)) : new GameData();
   }

   void OnApplicationQuit()
   {
      File.WriteAllText(FilePath, JsonUtility.ToJson(GameData));
   }
}
