using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Has no behaviour; it only puts a component on the menu page object.
/// </summary>
public class MenuPageHandler : MonoBehaviour
{



   // Start is called before the first frame update
   void Start()
   {
      
   }

   // Update is called once per frame
   void Update()
   {
        
   }
}
