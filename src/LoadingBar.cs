using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads a race scene behind the loading page.
/// </summary>
public class LoadingBar : MonoBehaviour
{
   public static LoadingBar _inst;

   void Awake()
   {
      _inst = this;
   }

   public void LoadScene(int sceneIndex)
   {
      SceneManager.LoadScene(sceneIndex);
   }
}
