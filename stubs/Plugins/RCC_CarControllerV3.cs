// Stand-in for the car physics package's controller: only the four figures the menu shows.
using UnityEngine;

public class RCC_CarControllerV3 : Component
{
   public float maxspeed, maxEngineRPM, engineTorque, brakeTorque;
}
