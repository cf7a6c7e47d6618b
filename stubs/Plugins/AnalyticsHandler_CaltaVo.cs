// Stand-in for the analytics plug-in: only the page the menu reports.
public class AnalyticsHandler_CaltaVo
{
   public enum Page { Menu_Page }
}
