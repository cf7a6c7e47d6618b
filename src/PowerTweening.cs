using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the chosen car's figures, each on its own text.
/// </summary>
public class PowerTweening : MonoBehaviour
{
   public static PowerTweening _inst;
   public Text txt_speed, txt_rpm, txt_torque, txt_brake;

   void Awake()
   {
      _inst = this;
   }

   public void ViewOfSpecifiCation(float speed, float rpm, float torque, float brake)
   {
      txt_speed.text = speed.ToString();
      txt_rpm.text = rpm.ToString();
      txt_torque.text = torque.ToString();
      txt_brake.text = brake.ToString();
   }
}
