using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The store panel; Start refreshes it each time the menu opens it.
/// </summary>
public class BuyStore : MonoBehaviour
{
   public static BuyStore Instance;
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
