// Stand-in for the ad plug-in's reward kinds: only the one the menu asks for.
public enum RewardType_CaltaVo { Reward }
