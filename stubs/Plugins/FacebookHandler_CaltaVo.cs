// Stand-in for the social sharing plug-in: only the action the menu asks for.
public class FacebookHandler_CaltaVo
{
   public enum SignIn { SHARE }
}
