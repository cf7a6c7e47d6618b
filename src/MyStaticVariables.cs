public class MyStaticVariables
{
   /// <summary>1 means the sound is muted.</summary>
   public static int iSoundStatus;
}
