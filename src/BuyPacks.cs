using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The coin packs panel; Start refreshes it each time the menu opens it.
/// </summary>
public class BuyPacks : MonoBehaviour
{
   public static BuyPacks Instance;
   public Text txt_Coins;

   void Awake()
   {
      Instance = this;
   }

   public void Start()
   {
      txt_Coins.text = GameDataHandler.Instance.GameData.Coins.ToString();
   }
}
