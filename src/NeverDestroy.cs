/// <summary>
/// State carried between scenes: the race scenes set the flags that tell the menu which page to
/// reopen.
/// </summary>
public class NeverDestroy
{
   public static int currentLvl;
   public static int carnumberIs;
   public static bool lvlCmpltToHome, lvlCmpltToLvls, isQuickRace, isPlayerVsPlayer, isevent;
}
