/// <summary>
/// The game's shared state. The level menu sets LevelNumber, the fire button sets fireCheck and
/// callCheck, and cube1RayCast2 records each objective hit.
/// </summary>
public class Constants {

	/// <summary>
	/// These are static, so each holds one value for the whole process, and Host.Reset clears none
	/// of them; anything that changes them must set them back itself.
	/// </summary>
	public static int health = 100;
	/// <summary>
	/// LevelNumber starts at 1, the same value the example sets before it builds its scene.
	/// </summary>
	public static int LevelNumber = 1;
	public static bool fireCheck;
	public static bool callCheck;

	/// <summary>
	/// There are thirty-two objective flags, all false until something sets them, and nothing in
	/// this class clears them or ties them to a level.
	/// </summary>
	public static bool firstObjectiveCheck;
	public static bool secondObjectiveCheck;
	public static bool thirdObjectiveCheck;
	public static bool fourthObjectiveCheck;
	public static bool fifthObjectiveCheck;
	public static bool sixthObjectiveCheck;
	public static bool seventhObjectiveCheck;
	public static bool eighthObjectiveCheck;
	public static bool ninthObjectiveCheck;
	public static bool tenthObjectiveCheck;
	public static bool eleventhObjectiveCheck;
	public static bool twelvethObjectiveCheck;
	public static bool thirteenObjectiveCheck;
	public static bool fourteenObjectiveCheck;
	public static bool fifteenObjectiveCheck;
	public static bool sixteenObjectiveCheck;
	public static bool seventeenObjectiveCheck;
	public static bool eighteenObjectiveCheck;
	public static bool nineteenObjectiveCheck;
	public static bool twentyObjectiveCheck;
	public static bool twentyOneObjectiveCheck;
	public static bool twentyTwoObjectiveCheck;
	public static bool twentyThreeObjectiveCheck;
	public static bool twentyFourObjectiveCheck;
	public static bool twentyFiveObjectiveCheck;
	public static bool twentySixObjectiveCheck;
	public static bool twentySevenObjectiveCheck;
	public static bool twentyEightObjectiveCheck;
	public static bool twentyNineObjectiveCheck;
	public static bool ThirtyObjectiveCheck;
	public static bool ThirtyOneObjectiveCheck;
	public static bool ThirtyTwoObjectiveCheck;

	/// <summary>
	/// The counters start at zero and the flags below start false, except cannonSceneCheck, which
	/// starts true.
	/// </summary>
	public static int HeliCount;
	public static int JetsCount;
	public static bool isLevelComplete;
	public static bool Level7SecondObjCheck;
	public static bool cannonSceneCheck = true;
	public static bool reversrCheck;
}
