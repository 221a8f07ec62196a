/// <summary>
/// Holds fixed tuning values and tables of asset names for environments, bikes, helmets, tires and
/// trains. TrainNameSet and TrainBodyNameSet line up by index, with names ending in _0 and _1 for
/// the same train number, so their orders must change together. The MIN and MAX pairs give ranges
/// for train speeds, train spawn cooldowns, train body counts and coin counts. The slow and normal
/// train speed ranges are both 6 to 7.
/// </summary>
public class Constants {

	public const float BANNER_HEIGHT = 0.5f;

	public const float TOP_OFFSET = 0.5f;

	public static readonly string[] LevelNameSet = new string[] { "env", "env2", "env3", "env4" };

	// Const value of static entity types
	public static readonly string[] BikeNameSet = new string[] { "bike01_blue", "bike01_green", "bike01_pink", "bike01_white", "bike01_orange", "bike02_black", "bike02_blue", "bike02_orange", "bike02_red", "bike02_yellow" };

	public static readonly string[] HelmetNameSet = new string[] {"helmet01", "helmet02", "helmet03", "helmet04", "helmet05"};

	public static readonly string[] TiresNameSet = new string[] {"tires", "tires2","tires3", "tires4", "tires5"};

	public static readonly string[] TrainNameSet = new string[] { "train01_0", "train03_0", "train02_0" };

	public static readonly string[] TrainBodyNameSet = new string[] { "train01_1", "train03_1", "train02_1" };

	public const float SLOW_TRAIN_SPEED_MIN = 6f;

	public const float SLOW_TRAIN_SPEED_MAX = 7f;

	public const float NORMAL_TRAIN_SPEED_MIN = 6f;

	public const float NORMAL_TRAIN_SPEED_MAX = 7f;

	public const float FAST_TRAIN_SPEED_MIN = 8f;

	public const float FAST_TRAIN_SPEED_MAX = 9f;

	public const float TRAIN_GEN_COOLDOWN_MIN = 1f;

	public const float TRAIN_GEN_COOLDOWN_MAX = 2f;

	public const float TRAIN_BODY_MIN = 1f;

	public const float TRAIN_BODY_MAX = 4f;

	public const float TRAIN_BODY_GAP = 1f;

	public const int COIN_GEN_MIN = 1;

	public const int COIN_GEN_MAX = 5;

}
