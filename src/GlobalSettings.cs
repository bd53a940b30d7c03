/*
 * Keeps the game's shared state in static fields, and saves and restores parts of it through the
 * PreviewLabs PlayerPrefs store, which the alias puts in place of Unity's own class. Level scores,
 * achievement bitmasks, race times and race flags are stored as underscore-joined text beside an
 * MD5 hash of that text plus a fixed salt and GetPhoneUniqueID. Each loader recomputes that hash
 * and zeroes or defaults the values when it differs. Ghost runs are gathered in the record arrays,
 * written by SaveGhost as raw floats, and read back by LoadGhost from a resource into the playback
 * arrays. Other helpers total scores and achievements, classify the screen and pin transforms to
 * screen corners, and the location and level numbers passed in are 1-based.
 */
using PreviewLabs;
using System;
using System.Collections;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

/// <summary>
/// Every member is static, so all callers read and write one shared copy of this state.
/// </summary>
public class GlobalSettings
{
	/// <summary>
	/// Selects the screen corner that SetTransformRelativeToCorner measures from.
	/// </summary>
	public enum GUICorner
	{
		CORNER_TOP_LEFT = 0,
		CORNER_TOP_RIGHT = 1,
		CORNER_BOTTOM_LEFT = 2,
		CORNER_BOTTOM_RIGHT = 3
	}

	public static Vector3 skaterPos;

	public static bool ipadVersion = false;

	public static bool showBuyNowFullScreen = false;

	/// <summary>
	/// Current lite flag. SaveLevelSelectUserData stores it as 1 or 0 under the key "AUDIO_VOLUME",
	/// and LoadLevelSelectUserData sets it back from that key, so the key name does not describe
	/// the value.
	/// </summary>
	public static bool liteMode = true;

	/// <summary>
	/// Starting value for liteMode: InitLevelSelectUserValues copies it in, and GetFlurryID reads
	/// it rather than liteMode.
	/// </summary>
	public static bool INIT_liteMode = true;

	public static bool enableTapjoy = true;

	public static bool enableMobclixAds = true;

	public static float cutsceneViewTimer = 0f;

	public static float cutsceneViewRotateDelay = 17f;

	/// <summary>
	/// Saved under "TAPJOY_COINS" only by the full form of SaveLevelSelectUserData, and read back
	/// by LoadLevelSelectUserData.
	/// </summary>
	public static int tapjoyCoinsCount = 0;

	public static int tapjoyCoinsRequired = 120;

	public static bool showCongratulationsUnlocked = false;

	public static bool shownBanner = true;

	public static int numberOfLevelsPerLocation_ANDROID_LITE = 4;

	public static string youtubeLink = "http://www.game-redirect.example/redirect.aspx";

	public static string paidVersionLink = "http://itunes.apple.com/us/app/stickman-bmx/idYOUR_PAID_APP_ID?mt=8&ls=1";

	public static string paidVersionLink_HD = "http://itunes.apple.com/us/app/stickman-bmx-hd/idYOUR_PAID_HD_APP_ID?mt=8&ls=1";

	public static string reviewLink = string.Empty;

	public static string flurryAPIKey = string.Empty;

	public static string flurryLink_ID = "YOUR_FLURRY_ID";

	public static string flurryLink_LITE_ID = "YOUR_FLURRY_LITE_ID";

	public static string flurryLink_HD_ID = "YOUR_FLURRY_HD_ID";

	public static string flurryLink_HD_LITE_ID = "YOUR_FLURRY_HD_LITE_ID";

	public static string reviewLinkLITE = "https://userpub.itunes.apple.com/WebObjects/MZUserPublishing.woa/wa/addUserReview?id=YOUR_LITE_APP_ID&type=Purple+Software";

	public static string reviewLinkPAID = "https://userpub.itunes.apple.com/WebObjects/MZUserPublishing.woa/wa/addUserReview?id=YOUR_PAID_APP_ID&type=Purple+Software";

	public static string reviewLinkLITE_HD = "https://userpub.itunes.apple.com/WebObjects/MZUserPublishing.woa/wa/addUserReview?id=YOUR_LITE_HD_APP_ID&type=Purple+Software";

	public static string reviewLinkPAID_HD = "https://userpub.itunes.apple.com/WebObjects/MZUserPublishing.woa/wa/addUserReview?id=YOUR_PAID_HD_APP_ID&type=Purple+Software";

	public static string leaderboardName = "leaderboard_RiderOverallScore";

	public static string productIDRace = "com.meldator.StickRider.IAPRace";

	public static string productIDSkater = "com.meldator.StickRider.IAPSkateboard";

	public static string productIDUnlockAll = "com.meldator.StickRider.IAPUnlockAll";

	public static string leaderboardNameIPAD = "leaderboard_BMXHD_OverallScore";

	public static string productIDRaceIPAD = "com.meldator.StickBMXHD.IAPRace";

	public static string productIDSkaterIPAD = "com.meldator.StickBMXHD.IAPSkateboard";

	public static string productIDUnlockAllIPAD = "com.meldator.StickBMXHD.IAPUnlockAll";

	/// <summary>
	/// Thirteen IDs indexed by the GC_ACHIEVE_* constants from 0 to 12, in the same order as
	/// gcAchievementIDs_IPAD and gcAchievementDescriptions. Adding an entry means growing all three
	/// arrays and adding a constant.
	/// </summary>
	public static string[] gcAchievementIDs = new string[13]
	{
		"achievement_rider_TrainingWheels",
		"achievement_rider_FinishForest",
		"achievement_rider_PerfectForest",
		"achievement_rider_FinishMiami",
		"achievement_rider_PerfectMiami",
		"achievement_rider_FinishedOiling",
		"achievement_rider_PerfectOiling",
		"achievement_rider_FinishedHell",
		"achievement_rider_PerfectHell",
		"achievement_rider_FinishAll",
		"achievement_rider_PerfectAll",
		"achievement_rider_WinRaces",
		"achievement_rider_PerfectRaces"
	};

	public static string[] gcAchievementIDs_IPAD = new string[13]
	{
		"achievement_BMXHD_TrainingWheels",
		"achievement_BMXHD_FinishForest",
		"achievement_BMXHD_PerfectForest",
		"achievement_BMXHD_FinishMiami",
		"achievement_BMXHD_PerfectMiami",
		"achievement_BMXHD_FinishedOiling",
		"achievement_BMXHD_PerfectOiling",
		"achievement_BMXHD_FinishedHell",
		"achievement_BMXHD_PerfectHell",
		"achievement_BMXHD_FinishAll",
		"achievement_BMXHD_PerfectAll",
		"achievement_BMXHD_WinRaces",
		"achievement_BMXHD_PerfectRaces"
	};

	public static bool setMediaPlayer = false;

	public static bool loadingMenuAFromB = false;

	public static float tileWidth = 10f;

	public static float tileHeight = 10f;

	public static float skaterWidth = 10f;

	public static float skaterHeight = 10f;

	public static int askedForReviewCount = 0;

	public static bool triedToAuthenticateAlready = false;

	public static bool loadedGCAchievements = false;

	public static bool gameCenterLoggedIn = false;

	public static int racePanelNumber = 5;

	public static GameObject soundMenuMusic = null;

	public static bool purchasedSkater = false;

	public static bool purchasedRace = false;

	public static bool purchasedUnlockAll = false;

	public static bool betaTestMode = false;

	public static bool useSkater = false;

	public static bool showHelpGui = true;

	/// <summary>
	/// Bounds for every per-location loop here. They must not exceed the first and second sizes of
	/// levelScores and achievementValues (4 by 15), or those loops index past the arrays.
	/// </summary>
	public static int numberOfLocations = 4;

	public static int numberOfLevelsPerLocation = 15;

	public static int numberOfLevelsPerLocation_LITE = 1;

	/// <summary>
	/// Highest unlocked level per location. LoadLevelSelectUserData raises location 1 from 0 to 1,
	/// so a fresh save still opens its first level.
	/// </summary>
	public static int[] numberOfLevelsUnlocked = new int[4];

	/// <summary>
	/// Levels finished per location; IsLocationFinished compares it with numberOfLevelsPerLocation.
	/// </summary>
	public static int[] numberOfLevelsCompleted = new int[4];

	/// <summary>
	/// One bitmask per level, built from the ACHIEVE_TYPE_* flags and indexed [location - 1, level
	/// - 1].
	/// </summary>
	public static int[,] achievementValues = new int[4, 15];

	public static int[,] levelScores = new int[4, 15];

	/// <summary>
	/// Best time per race, sized to numberOfRaces (30). LoadRaceTimes puts 99999 in every slot when
	/// the stored text is missing or fails its hash.
	/// </summary>
	public static float[] raceTimes = new float[30];

	/// <summary>
	/// Per-race values that LoadRaceFlags and SaveRaceFlags sum into totalFlags.
	/// </summary>
	public static int[] raceFlags = new int[30];

	public static int currentRacePageNumber = 1;

	/// <summary>
	/// Number of achievement kinds counted per level (score, lives and tokens); the percentage
	/// methods divide by it.
	/// </summary>
	public static int numberOfIngameAchievements = 3;

	public static bool screamEnabled = true;

	/// <summary>
	/// Lives granted by InitLevelSelectUserValues and by ResetLevelSelectGame.
	/// </summary>
	public static int initNumberOfLives = 5;

	public static int winningLetterCount = 5;

	/// <summary>
	/// Must equal the lengths of raceTimes and raceFlags, because the save and load loops run up to
	/// it.
	/// </summary>
	public static int numberOfRaces = 30;

	public static int numberOfRaces_LITE = 1;

	public static int numberOfRacesUnlocked = 1;

	public static int numberOfRacesCompleted = 0;

	public static string scoreAutoHash = string.Empty;

	public static string scoreManualHash = string.Empty;

	public static string currentScoreHash = string.Empty;

	public static bool isLightVersion = false;

	public static bool soundEnabled = true;

	public static bool showControlsAtStartup = false;

	public static bool quickRestart = false;

	public static bool customGrind = false;

	public static string currentCustomLevel = string.Empty;

	public static bool useCustomLevel = false;

	public static float soundVolume = 95f;

	public static string currentPlayerName = "ANONYMOUS";

	public static string emptyPlayerName = "ANONYMOUS";

	public static int maxPlayerNameLength = 15;

	public static string phoneID = string.Empty;

	/// <summary>
	/// Returned by GetCurrentHighScore, which picks auto or manual from its argument.
	/// </summary>
	public static int currentHighScoreAuto = 1;

	public static int currentHighScoreManual = 2;

	public static string currentRankAuto = "N/A";

	public static string currentRankManual = "N/A";

	public static string currentHighScoreType = "auto";

	public static int timesPlayed = 0;

	public static string currentAppVersion = "1.2";

	public static string currentTop100ManualList = string.Empty;

	public static string currentTop100AutoList = string.Empty;

	public static bool displayedTitleOnce = false;

	public static int resetStartLevel = 1;

	public static bool showControls = true;

	public static bool firstLoadApp = true;

	public static string achievementText = string.Empty;

	public static string achievementHash = string.Empty;

	public static string levelScoresText = string.Empty;

	public static string levelScoresHash = string.Empty;

	public static string raceTimesText = string.Empty;

	public static string raceTimesHash = string.Empty;

	public static string raceFlagsText = string.Empty;

	public static string raceFlagsHash = string.Empty;

	public static bool twitterFromInGame = false;

	public static string twitterMessage = string.Empty;

	public static bool achievedTokensLastRound = false;

	public static bool achievedLivesLastRound = false;

	public static bool achievedHighScoreLastRound = false;

	public static int menuCurrentPanelNumber = 1;

	/// <summary>
	/// The achievement flags are distinct powers of two, so one int can hold any mix of them:
	/// tokens plus lives is 1 + 4 = 5. ACHIEVE_TYPE_NONE is 0, which HasAchievement reports as held
	/// for any in-range level. The counting methods check only score, lives and tokens, not
	/// ACHIEVE_TYPE_SHROOM.
	/// </summary>
	public static int ACHIEVE_TYPE_NONE = 0;

	public static int ACHIEVE_TYPE_TOKENS = 1;

	public static int ACHIEVE_TYPE_SCORE = 2;

	public static int ACHIEVE_TYPE_LIVES = 4;

	public static int ACHIEVE_TYPE_SHROOM = 8;

	public static bool inGame = false;

	public static bool levelSelectMode = true;

	public static float levelSelectCurrentScore = 0f;

	public static int levelSelectCurrentLevelNumber = 1;

	public static float levelSelectCurrentCheckpointXPos = 0f;

	public static float levelSelectCurrentCheckpointYPos = 0f;

	public static bool levelSelectAutoMode = true;

	public static int levelSelectCurrentLocationNumber = 3;

	public static int levelSelectTokensCollectedLevel = 0;

	public static int levelSelectNumberOfLives = 5;

	public static int levelSelectLastTokenCount = 0;

	public static int levelSelectLastTokenBonus = 0;

	public static int levelSelectTokensCollectedTotal = 0;

	public static int levelSelectLevelStartScore = 0;

	public static int levelSelectLevelSlamCount = 0;

	public static string levelSelectCurrentScoreHash = string.Empty;

	public static string levelSelectNumberOfLivesHash = string.Empty;

	public static int lastPlayAchievementCount = 0;

	public static bool lastPlayGotScoreAchievement = false;

	public static bool lastPlayGotLivesAchievement = false;

	public static bool lastPlayGotTokensAchievement = false;

	public static bool lastPlayGotRaceAchievement = false;

	public static int lastLevelOnlyScore = 0;

	/// <summary>
	/// Tile ID constants. multiplyTokenID and starTokenID share the value 100, so a check against
	/// either one matches the same tile.
	/// </summary>
	public static int checkpointTileID1 = 94;

	public static int checkpointTileID2 = 97;

	public static int gapWarningTileID1 = 95;

	public static int gapWarningTileID2 = 98;

	public static int finishTileID = 96;

	public static int collectTokenID = 99;

	public static int multiplyTokenID = 100;

	public static int boulderTerrainSlowID = 102;

	public static int boulderTerrain1ID = 103;

	public static int boulderTerrain2ID = 104;

	public static int birdTileID = 117;

	public static int boulderTerrain1ReplacementID = 1;

	public static int boulderTerrain2ReplacementID = 48;

	public static int campFireID = 113;

	public static int flamingBarrelID = 110;

	public static int pitchForkID = 111;

	public static int ghoulID = 115;

	public static int flamingPipeID = 68;

	public static int arrowBoostID = 101;

	public static int starTokenID = 100;

	public static ArrayList shroomList = new ArrayList();

	public static ArrayList boulderList = new ArrayList();

	public static ArrayList pitchForkList = new ArrayList();

	public static ArrayList ghoulList = new ArrayList();

	/// <summary>
	/// Fixed 50-slot arrays; any index from 50 up throws.
	/// </summary>
	public static Transform[] lhsWheelList = new Transform[50];

	public static Transform[] rhsWheelList = new Transform[50];

	public static ArrayList boulderStartPositions = new ArrayList();

	public static ArrayList flamingBarrelList = new ArrayList();

	public static bool recordingGhost = false;

	public static bool playbackGhost = false;

	public static int ghostFrameCount = 0;

	public static bool hasGhostRecording = false;

	public static int playbackGhostFrameCount = 0;

	public static int ghostSkaterFrame = 0;

	/// <summary>
	/// Frame count from the last LoadGhost, stored as a float; ResetGhostRecordAndPlayback sets it
	/// back to 0.
	/// </summary>
	public static float ghostNumberOfFrames = 0f;

	/// <summary>
	/// Time slice of the last frame LoadGhost read, so it holds the recording's final time.
	/// </summary>
	public static float ghostFinishTimeLoaded = 0f;

	/// <summary>
	/// Playback buffers that LoadGhost fills, one slot per frame. 20000 slots is the longest
	/// recording that loads, because a larger frame count indexes past them.
	/// </summary>
	public static Vector3[] ghostPositions = new Vector3[20000];

	public static Quaternion[] ghostRotations = new Quaternion[20000];

	public static float[] ghostTimeSlices = new float[20000];

	public static int[] ghostFrameIndex = new int[20000];

	/// <summary>
	/// Recording buffers read by SaveGhost, which stops at the first slot whose position x is 0.
	/// Unused slots must stay zeroed, and FlushRecordedGhost restores that.
	/// </summary>
	public static Vector3[] recordGhostPositions = new Vector3[20000];

	public static Quaternion[] recordGhostRotations = new Quaternion[20000];

	public static float[] recordGhostTimeSlices = new float[20000];

	public static int[] recordGhostFrameIndex = new int[20000];

	/// <summary>
	/// Indexes into gcAchievementIDs, gcAchievementIDs_IPAD, gcAchievementDescriptions and
	/// gcAchievements.
	/// </summary>
	public static int GC_ACHIEVE_TRAINING_WHEELS = 0;

	public static int GC_ACHIEVE_FINISH_FOREST = 1;

	public static int GC_ACHIEVE_PERFECT_FOREST = 2;

	public static int GC_ACHIEVE_FINISH_MIAMI = 3;

	public static int GC_ACHIEVE_PERFECT_MIAMI = 4;

	public static int GC_ACHIEVE_FINISH_OILING = 5;

	public static int GC_ACHIEVE_PERFECT_OILING = 6;

	public static int GC_ACHIEVE_FINISH_HELL = 7;

	public static int GC_ACHIEVE_PERFECT_HELL = 8;

	public static int GC_ACHIEVE_FINISH_ALL = 9;

	public static int GC_ACHIEVE_PERFECT_ALL = 10;

	public static int GC_ACHIEVE_FINISH_RACE = 11;

	public static int GC_ACHIEVE_PERFECT_RACE = 12;

	public static string[] gcAchievementDescriptions = new string[13]
	{
		"Training Wheels",
		"Finish Forest Hump",
		"Perfect Forest Hump",
		"Finish Miami Slice",
		"Perfect Miami Slice",
		"Finish Oiling Point",
		"Perfect Oiling Point",
		"Finished Hell Hole",
		"Perfect Hell Hole",
		"Finish All Levels",
		"Perfect All Levels",
		"Win All Races",
		"Perfect All Races"
	};

	public static int[] gcAchievements = new int[13];

	public static int totalFlags = 0;

	public static int SCENE_START = 0;

	public static int SCENE_INGAME = 1;

	public static int SCENE_ENDGAME = 2;

	public static int SCENE_MENU_A = 3;

	public static int SCENE_MENU_B = 4;

	public static bool foundDataFile = false;

	public static bool raceMode = false;

	public static bool reachedTourEnd = false;

	/// <summary>
	/// Separate from numberOfLevelsPerLocation. The methods here bound their loops with that field,
	/// not this one.
	/// </summary>
	public static int levelsPerLocation = 15;

	public static int TWEET_LEVEL_BEATEN = 0;

	public static int TWEET_ACHIEVE_NO_SLAMS = 1;

	public static int TWEET_ACHIEVE_TOKENS = 2;

	/// <summary>
	/// One value per race, indexed like raceTimes (race number minus one).
	/// </summary>
	public static float[] raceTimesToBeat = new float[30]
	{
		1f,
		1f,
		1f,
		1f,
		0.8f,
		0.9f,
		0.9f,
		0.8f,
		0.9f,
		0.9f,
		1f,
		1f,
		1f,
		0.8f,
		1f,
		0.8f,
		0.7f,
		0.9f,
		0.6f,
		0.9f,
		0.6f,
		0.6f,
		0.5f,
		0.5f,
		0.4f,
		0.8f,
		0.9f,
		0.5f,
		0.3f,
		0.3f
	};

	/// <summary>
	/// Per-level score table indexed [location - 1, level - 1]. It differs from levelScoresToBeat
	/// in a few entries of locations 2 and 4 and matches it elsewhere.
	/// </summary>
	public static int[,] levelScoresToBeatLITE = new int[4, 15]
	{
		{
			5000,
			9000,
			9000,
			10000,
			10000,
			11000,
			10000,
			12000,
			10000,
			10000,
			12000,
			11000,
			15000,
			11000,
			10000
		},
		{
			8500,
			12500,
			15000,
			14000,
			11000,
			13000,
			13000,
			13000,
			11000,
			11000,
			13000,
			12000,
			14000,
			13000,
			31000
		},
		{
			11000,
			10000,
			12000,
			11000,
			12000,
			17000,
			18000,
			13000,
			9000,
			8500,
			10000,
			12000,
			12000,
			10000,
			15000
		},
		{
			9500,
			14000,
			10000,
			12000,
			15000,
			9000,
			14000,
			12000,
			17000,
			10000,
			15000,
			13000,
			12000,
			9000,
			16000
		}
	};

	public static int[,] levelScoresToBeat = new int[4, 15]
	{
		{
			5000,
			9000,
			9000,
			10000,
			10000,
			11000,
			10000,
			12000,
			10000,
			10000,
			12000,
			11000,
			15000,
			11000,
			10000
		},
		{
			10000,
			10000,
			15000,
			14000,
			11000,
			13000,
			13000,
			13000,
			11000,
			11000,
			13000,
			12000,
			14000,
			12000,
			31000
		},
		{
			11000,
			10000,
			12000,
			11000,
			12000,
			17000,
			18000,
			13000,
			9000,
			8500,
			10000,
			12000,
			12000,
			10000,
			15000
		},
		{
			11000,
			14000,
			10000,
			12000,
			15000,
			9000,
			14000,
			12000,
			17000,
			10000,
			15000,
			13000,
			12000,
			9000,
			16000
		}
	};

	/// <summary>
	/// Values returned by GetDeviceScreenType; IsRetinaAspect, IsNonRetinaDevice and IsIpadAspect
	/// compare against them.
	/// </summary>
	public static int DEVICE_UNKNOWN = 0;

	public static int DEVICE_NORMAL = 1;

	public static int DEVICE_RETINA = 2;

	public static int DEVICE_IPAD = 3;

	private static int resetLevelCount = 0;

	/// <summary>
	/// Chooses the key from INIT_liteMode. UnlockFullVersion changes only liteMode, so it leaves
	/// the returned key as it was.
	/// </summary>
	public static string GetFlurryID()
	{
		if (INIT_liteMode)
		{
			return "YOUR_FLURRY_LITE_API_KEY";
		}
		return "YOUR_FLURRY_API_KEY";
	}

	/// <summary>
	/// Clears liteMode and persists it through the full SaveLevelSelectUserData, which writes 0
	/// under "AUDIO_VOLUME".
	/// </summary>
	public static void UnlockFullVersion()
	{
		liteMode = false;
		SaveLevelSelectUserData();
	}

	public static void DeleteGCAchievements()
	{
	}

	public static void SaveGCAchievements()
	{
	}

	/// <summary>
	/// Writes the counter under "FLU_TWT"; LoadFlurry_TRAINING_WHEELS_TIME reads the same key back.
	/// </summary>
	public static void SaveFlurry_TRAINING_WHEELS_TIME(int counter)
	{
		PlayerPrefs.SetInt("FLU_TWT", counter);
		PlayerPrefs.Flush();
	}

	public static int LoadFlurry_TRAINING_WHEELS_TIME()
	{
		return PlayerPrefs.GetInt("FLU_TWT");
	}

	public static void LoadGCAchievements()
	{
	}

	public static void AddGCAchievement(int achievementID)
	{
	}

	/// <summary>
	/// Stores customGrind as 1 or 0. LoadCustomGrind treats only 1 as true, so any other stored
	/// number loads as false.
	/// </summary>
	public static void SaveCustomGrind()
	{
		int value = 0;
		if (customGrind)
		{
			value = 1;
		}
		PlayerPrefs.SetInt("CUSTOM_GRIND", value);
		PlayerPrefs.Flush();
	}

	public static void LoadCustomGrind()
	{
		if (PlayerPrefs.GetInt("CUSTOM_GRIND") == 1)
		{
			customGrind = true;
		}
		else
		{
			customGrind = false;
		}
	}

	/// <summary>
	/// Any reachability other than NotReachable counts, carrier data as well as a local network.
	/// </summary>
	public static bool IsNetworkReachable()
	{
		if (Application.internetReachability != NetworkReachability.NotReachable)
		{
			return true;
		}
		return false;
	}

	public static void SynchAchievements()
	{
	}

	/// <summary>
	/// Sets the in-memory flag and flushes the stored 1 at once. ResetUserData deletes this key
	/// along with every other key.
	/// </summary>
	public static void PurchaseRace()
	{
		purchasedRace = true;
		PlayerPrefs.SetInt("PURCHASED_RACE", 1);
		PlayerPrefs.Flush();
	}

	/// <summary>
	/// LoadLevelSelectUserData sets purchasedSkater from this key when it holds 1.
	/// </summary>
	public static void PurchaseSkater()
	{
		purchasedSkater = true;
		PlayerPrefs.SetInt("PURCHASED_SKATER", 1);
		PlayerPrefs.Flush();
	}

	/// <summary>
	/// LoadLevelSelectUserData sets purchasedUnlockAll from this key when it holds 1.
	/// </summary>
	public static void PurchaseUnlockAll()
	{
		purchasedUnlockAll = true;
		PlayerPrefs.SetInt("PURCHASED_UNLOCK_ALL", 1);
		PlayerPrefs.Flush();
	}

	/// <summary>
	/// Writes the recording to "recordfile.bytes" in the working directory, replacing any older
	/// file. The file holds a float frame count, then five floats per frame, the layout LoadGhost
	/// expects; 100 frames give 4 + 100 × 20 = 2004 bytes. The record arrays are cleared
	/// afterwards, so a second call writes a file whose frame count is 0.
	/// </summary>
	public static void SaveGhost(int ghostLevelNumber)
	{
		StringBuilder stringBuilder = new StringBuilder();
		int frameCount = 0;
		using (BinaryWriter binaryWriter = new BinaryWriter(File.Open("recordfile.bytes", FileMode.Create)))
		{
			// Room for the frame count that LoadGhost reads first; it is filled in after the loop.
			binaryWriter.Write(0f);
			for (int i = 0; i < recordGhostPositions.Length; i++)
			{
				// The first zero x ends the recording, so a real frame whose x is exactly 0 cuts
				// the file short at that point.
				if (recordGhostPositions[i].x == 0f)
				{
					break;
				}
				frameCount++;
				stringBuilder.Append(recordGhostPositions[i].x + "," + recordGhostPositions[i].y);
				stringBuilder.Append("_");
				stringBuilder.Append(recordGhostRotations[i].eulerAngles.z);
				stringBuilder.Append("_");
				stringBuilder.Append(recordGhostTimeSlices[i]);
				stringBuilder.Append("_");
				stringBuilder.Append(recordGhostFrameIndex[i]);
				stringBuilder.Append("\n");
				hasGhostRecording = true;
				// Five floats per frame, in the same order LoadGhost reads them. The frame index
				// is written as a float, so it stays exact only while below 2^24 (16,777,216).
				float[] frameValues = new float[5];
				frameValues[0] = recordGhostPositions[i].x;
				frameValues[1] = recordGhostPositions[i].y;
				frameValues[2] = recordGhostRotations[i].eulerAngles.z;
				frameValues[3] = recordGhostTimeSlices[i];
				frameValues[4] = recordGhostFrameIndex[i];
				foreach (float value in frameValues)
				{
					binaryWriter.Write(value);
				}
			}
			// Rewinds to offset 0 to overwrite the placeholder with the real count, still as a
			// float. For example, 100 frames are written as 100f, which LoadGhost casts back to
			// 100.
			binaryWriter.Seek(0, SeekOrigin.Begin);
			binaryWriter.Write((float)frameCount);
		}
		FlushRecordedGhost();
	}

	/// <summary>
	/// While "SHOWN_RACE_CREDITS" reads 0, stores 1 and returns true. After that it returns false
	/// until ResetUserData deletes the key.
	/// </summary>
	public static bool DisplayRaceCreditsOnFinish()
	{
		if (PlayerPrefs.GetInt("SHOWN_RACE_CREDITS") == 0)
		{
			PlayerPrefs.SetInt("SHOWN_RACE_CREDITS", 1);
			PlayerPrefs.Flush();
			return true;
		}
		return false;
	}

	/// <summary>
	/// Same one-time pattern as DisplayRaceCreditsOnFinish, keyed on "SHOWN_CREDITS".
	/// </summary>
	public static bool DisplayCreditsOnFinish()
	{
		if (PlayerPrefs.GetInt("SHOWN_CREDITS") == 0)
		{
			PlayerPrefs.SetInt("SHOWN_CREDITS", 1);
			PlayerPrefs.Flush();
			return true;
		}
		return false;
	}

	/// <summary>
	/// Persists reachedTourEnd under "HALF_WAY"; LoadLevelSelectUserData treats any nonzero value
	/// there as true.
	/// </summary>
	public static void SetReachedTourEnd()
	{
		reachedTourEnd = true;
		PlayerPrefs.SetInt("HALF_WAY", 1);
		PlayerPrefs.Flush();
	}

	/// <summary>
	/// Loops up to ghostPositions.Length, so the record arrays must stay the same size as the
	/// playback arrays (20000). SaveGhost treats the zeroed positions as the end of the recording.
	/// </summary>
	public static void FlushRecordedGhost()
	{
		for (int i = 0; i < ghostPositions.Length; i++)
		{
			recordGhostPositions[i] = new Vector3(0f, 0f, 0f);
			recordGhostRotations[i] = new Quaternion(0f, 0f, 0f, 0f);
			recordGhostTimeSlices[i] = 0f;
			recordGhostFrameIndex[i] = 0;
		}
	}

	/// <summary>
	/// Clears only the playback buffers. LoadGhost calls this through ResetGhostRecordAndPlayback
	/// before filling them.
	/// </summary>
	public static void FlushGhost()
	{
		for (int i = 0; i < ghostPositions.Length; i++)
		{
			ghostPositions[i] = new Vector3(0f, 0f, 0f);
			ghostRotations[i] = new Quaternion(0f, 0f, 0f, 0f);
			ghostTimeSlices[i] = 0f;
			ghostFrameIndex[i] = 0;
		}
	}

	/// <summary>
	/// Clears both buffer sets and the frame counters; hasGhostRecording is not changed here.
	/// </summary>
	public static void ResetGhostRecordAndPlayback()
	{
		FlushGhost();
		FlushRecordedGhost();
		ghostNumberOfFrames = 0f;
		playbackGhostFrameCount = 0;
		ghostFinishTimeLoaded = 0f;
		playbackGhostFrameCount = 0;
		ghostFrameCount = 0;
	}

	/// <summary>
	/// Reads the resource "RecordingsBIN/Record" plus the level number as raw bytes, in the layout
	/// SaveGhost writes; level 7 reads Record7. Because the reset first clears the record arrays
	/// too, a load also wipes any recording in progress. A missing resource clears
	/// hasGhostRecording and returns false. A file shorter than its frame count claims throws when
	/// a read runs past the end.
	/// </summary>
	public static bool LoadGhost(int ghostLocationNumber, int ghostLevelNumber)
	{
		ResetGhostRecordAndPlayback();
		playbackGhostFrameCount = 0;
		ghostFinishTimeLoaded = 0f;
		playbackGhostFrameCount = 0;
		ghostFrameCount = 0;
		TextAsset textAsset = (TextAsset)Resources.Load("RecordingsBIN/Record" + ghostLevelNumber, typeof(TextAsset));
		if (textAsset == null)
		{
			hasGhostRecording = false;
			return false;
		}
		byte[] recordingBytes = textAsset.bytes;
		MemoryStream memoryStream = new MemoryStream();
		memoryStream.Write(recordingBytes, 0, recordingBytes.Length);
		BinaryReader binaryReader = new BinaryReader(memoryStream);
		// The Write left the stream position at the end, so it must be rewound before the first
		// read.
		memoryStream.Seek(0L, SeekOrigin.Begin);
		// The frame count is stored as a float and truncated to int; the loop then fills slots 0
		// to frameCount - 1.
		int frameCount = (int)binaryReader.ReadSingle();
		float[] frameValues = new float[5];
		for (int i = 0; i < frameCount; i++)
		{
			frameValues[0] = binaryReader.ReadSingle();
			frameValues[1] = binaryReader.ReadSingle();
			frameValues[2] = binaryReader.ReadSingle();
			frameValues[3] = binaryReader.ReadSingle();
			frameValues[4] = binaryReader.ReadSingle();
			// The file holds only x and y, so z is set to -1.01 for every frame, and the rotation
			// is rebuilt about z alone from the stored angle.
			ghostPositions[i] = new Vector3(frameValues[0], frameValues[1], -1.01f);
			ghostRotations[i] = Quaternion.Euler(0f, 0f, frameValues[2]);
			ghostTimeSlices[i] = frameValues[3];
			ghostFrameIndex[i] = (int)frameValues[4];
			// Overwritten on each frame, so after the loop it holds the last frame's time.
			ghostFinishTimeLoaded = ghostTimeSlices[i];
		}
		ghostNumberOfFrames = frameCount;
		return true;
	}

	/// <summary>
	/// Both numbers are 1-based: location 1, level 1 reads levelScores[0, 0]. A 0, or a value above
	/// 4 for location or 15 for level, throws.
	/// </summary>
	public static int GetHighScoreForLocationAndLevel(int locationNum, int levelNum)
	{
		return levelScores[locationNum - 1, levelNum - 1];
	}

	/// <summary>
	/// Sets the value directly, even when it is lower; AddLevelScore keeps only improvements.
	/// </summary>
	public static void SetHighScoreForLocationAndLevel(int locationNum, int levelNum, int scoreVal)
	{
		levelScores[locationNum - 1, levelNum - 1] = scoreVal;
	}

	/// <summary>
	/// Reads "RACES" and its hash, then checks them with Md5Sum over the text, salt and
	/// GetPhoneUniqueID, the same input SaveRaceTimes hashes. On a mismatch, or when there is a
	/// single field (as an empty string gives), every race gets 99999. A matching text with fewer
	/// than numberOfRaces fields throws.
	/// </summary>
	public static void LoadRaceTimes()
	{
		raceTimesText = PlayerPrefs.GetString("RACES");
		raceTimesHash = PlayerPrefs.GetString("RACES_HASH");
		string computedHash = Md5Sum(string.Empty + raceTimesText + "YOUR_SAVE_SALT" + GetPhoneUniqueID());
		bool hashMismatch = false;
		// An empty stored hash never equals the 32-character digest, so a save that has no hash
		// fails this check.
		if (!computedHash.Equals(raceTimesHash))
		{
			hashMismatch = true;
		}
		string[] fields = raceTimesText.Split('_');
		for (int i = 0; i < numberOfRaces; i++)
		{
			if (hashMismatch)
			{
				raceTimes[i] = 99999f;
			}
			else if (fields.Length > 1)
			{
				raceTimes[i] = float.Parse(fields[i]);
			}
			else
			{
				raceTimes[i] = 99999f;
			}
		}
	}

	/// <summary>
	/// Reads "SCORES_1" to "SCORES_4", each with its own "_HASH" key, one location per key. A
	/// location whose text has a single field, or whose text fails its hash, is zeroed.
	/// levelScoresText and levelScoresHash end up holding the last location's strings.
	/// </summary>
	public static void LoadLevelScores()
	{
		for (int i = 0; i < numberOfLocations; i++)
		{
			levelScoresText = PlayerPrefs.GetString("SCORES_" + (i + 1));
			levelScoresHash = PlayerPrefs.GetString("SCORES_" + (i + 1) + "_HASH");
			string computedHash = Md5Sum(string.Empty + levelScoresText + "YOUR_SAVE_SALT" + GetPhoneUniqueID());
			bool hashMismatch = false;
			if (!computedHash.Equals(levelScoresHash))
			{
				hashMismatch = true;
			}
			string[] fields = levelScoresText.Split('_');
			if (fields.Length > 1)
			{
				for (int j = 0; j < numberOfLevelsPerLocation; j++)
				{
					if (hashMismatch)
					{
						levelScores[i, j] = 0;
					}
					else
					{
						levelScores[i, j] = int.Parse(fields[j]);
					}
				}
				continue;
			}
			for (int k = 0; k < numberOfLevelsPerLocation; k++)
			{
				levelScores[i, k] = 0;
			}
		}
	}

	/// <summary>
	/// Resets totalFlags, then parses "FLAGS" and sums the flags. With a single field the raceFlags
	/// array keeps its earlier contents while totalFlags stays 0, and a hash mismatch zeroes every
	/// flag.
	/// </summary>
	public static void LoadRaceFlags()
	{
		totalFlags = 0;
		raceFlagsText = PlayerPrefs.GetString("FLAGS");
		raceFlagsHash = PlayerPrefs.GetString("FLAGS_HASH");
		string computedHash = Md5Sum(string.Empty + raceFlagsText + "YOUR_SAVE_SALT" + GetPhoneUniqueID());
		bool hashMismatch = false;
		if (!computedHash.Equals(raceFlagsHash))
		{
			hashMismatch = true;
		}
		string[] fields = raceFlagsText.Split('_');
		if (fields.Length > 1)
		{
			for (int i = 0; i < numberOfRaces; i++)
			{
				// Flags whose text does not match the hash read as 0.
				if (hashMismatch)
				{
					raceFlags[i] = 0;
				}
				else
				{
					raceFlags[i] = int.Parse(fields[i]);
				}
				totalFlags += raceFlags[i];
			}
		}
	}

	/// <summary>
	/// Joins the flags with underscores between them and none after the last, since
	/// raceTimes.Length - 1 is 29, the last index: "1_0_…_1" has 30 fields. After saving, it parses
	/// its own text back to recompute totalFlags.
	/// </summary>
	public static void SaveRaceFlags()
	{
		StringBuilder stringBuilder = new StringBuilder();
		for (int i = 0; i < numberOfRaces; i++)
		{
			stringBuilder.Append(raceFlags[i]);
			if (i < raceTimes.Length - 1)
			{
				stringBuilder.Append("_");
			}
		}
		raceFlagsText = stringBuilder.ToString();
		raceFlagsHash = Md5Sum(string.Empty + raceFlagsText + "YOUR_SAVE_SALT" + GetPhoneUniqueID());
		PlayerPrefs.SetString("FLAGS", raceFlagsText);
		PlayerPrefs.SetString("FLAGS_HASH", raceFlagsHash);
		PlayerPrefs.Flush();
		string[] fields = raceFlagsText.Split('_');
		totalFlags = 0;
		if (fields.Length > 1)
		{
			for (int j = 0; j < numberOfRaces; j++)
			{
				raceFlags[j] = int.Parse(fields[j]);
				totalFlags += raceFlags[j];
			}
		}
	}

	/// <summary>
	/// Reads "ACHIEVEMENTS_1" to "ACHIEVEMENTS_4" with their hashes. A location with a single field
	/// is skipped and keeps its in-memory bitmasks, while a hash mismatch zeroes that location.
	/// </summary>
	public static void LoadAchievements()
	{
		for (int i = 0; i < numberOfLocations; i++)
		{
			achievementText = PlayerPrefs.GetString("ACHIEVEMENTS_" + (i + 1));
			achievementHash = PlayerPrefs.GetString("ACHIEVEMENTS_" + (i + 1) + "_HASH");
			string computedHash = Md5Sum(string.Empty + achievementText + "YOUR_SAVE_SALT" + GetPhoneUniqueID());
			bool hashMismatch = false;
			if (!computedHash.Equals(achievementHash))
			{
				hashMismatch = true;
			}
			string[] fields = achievementText.Split('_');
			if (fields.Length <= 1)
			{
				continue;
			}
			for (int j = 0; j < numberOfLevelsPerLocation; j++)
			{
				if (hashMismatch)
				{
					achievementValues[i, j] = 0;
				}
				else
				{
					achievementValues[i, j] = int.Parse(fields[j]);
				}
			}
		}
	}

	/// <summary>
	/// The separator test compares with achievementValues.Length, which is 60, so every value, the
	/// last included, is followed by an underscore: 15 values give 16 fields, the last one empty.
	/// LoadAchievements reads only the first 15, so the trailing field is ignored. One Flush
	/// follows all four locations.
	/// </summary>
	public static void SaveAchievements()
	{
		for (int i = 0; i < numberOfLocations; i++)
		{
			StringBuilder stringBuilder = new StringBuilder();
			for (int j = 0; j < numberOfLevelsPerLocation; j++)
			{
				stringBuilder.Append(achievementValues[i, j]);
				if (j < achievementValues.Length - 1)
				{
					stringBuilder.Append("_");
				}
			}
			achievementText = stringBuilder.ToString();
			achievementHash = Md5Sum(string.Empty + achievementText + "YOUR_SAVE_SALT" + GetPhoneUniqueID());
			PlayerPrefs.SetString("ACHIEVEMENTS_" + (i + 1), achievementText);
			PlayerPrefs.SetString("ACHIEVEMENTS_" + (i + 1) + "_HASH", achievementHash);
		}
		PlayerPrefs.Flush();
	}

	/// <summary>
	/// Joins numberOfRaces times into "RACES" and hashes the same text; LoadRaceTimes expects
	/// exactly this layout.
	/// </summary>
	public static void SaveRaceTimes()
	{
		StringBuilder stringBuilder = new StringBuilder();
		for (int i = 0; i < numberOfRaces; i++)
		{
			stringBuilder.Append(raceTimes[i]);
			if (i < raceTimes.Length - 1)
			{
				stringBuilder.Append("_");
			}
		}
		raceTimesText = stringBuilder.ToString();
		raceTimesHash = Md5Sum(string.Empty + raceTimesText + "YOUR_SAVE_SALT" + GetPhoneUniqueID());
		PlayerPrefs.SetString("RACES", raceTimesText);
		PlayerPrefs.SetString("RACES_HASH", raceTimesHash);
		PlayerPrefs.Flush();
	}

	/// <summary>
	/// Same text layout as SaveAchievements, with levelScores.Length (60) deciding the separator.
	/// Each location's text therefore also ends in an underscore, which LoadLevelScores ignores.
	/// </summary>
	public static void SaveLevelScores()
	{
		for (int i = 0; i < numberOfLocations; i++)
		{
			StringBuilder stringBuilder = new StringBuilder();
			for (int j = 0; j < numberOfLevelsPerLocation; j++)
			{
				stringBuilder.Append(levelScores[i, j]);
				if (j < levelScores.Length - 1)
				{
					stringBuilder.Append("_");
				}
			}
			levelScoresText = stringBuilder.ToString();
			levelScoresHash = Md5Sum(string.Empty + levelScoresText + "YOUR_SAVE_SALT" + GetPhoneUniqueID());
			PlayerPrefs.SetString("SCORES_" + (i + 1), levelScoresText);
			PlayerPrefs.SetString("SCORES_" + (i + 1) + "_HASH", levelScoresHash);
		}
		PlayerPrefs.Flush();
	}

	/// <summary>
	/// Adds the flag only when it is not already held, so repeats do nothing: a level at 1 becomes
	/// 5 after adding ACHIEVE_TYPE_LIVES and stays 5 if it is added again. Pass one flag at a time,
	/// because a combined value whose bits are partly held is added as a number, so 1 plus 5 gives
	/// 6. Changes memory only, until SaveAchievements runs.
	/// </summary>
	public static void AddLevelAchievement(int locationNumber, int levelNumber, int achievementType)
	{
		if (!HasAchievement(locationNumber, levelNumber, achievementType))
		{
			achievementValues[locationNumber - 1, levelNumber - 1] += achievementType;
		}
	}

	/// <summary>
	/// Keeps the higher score; SaveLevelScores is needed to persist it.
	/// </summary>
	public static void AddLevelScore(int locationNumber, int levelNumber, int scoreValue)
	{
		if (scoreValue > levelScores[locationNumber - 1, levelNumber - 1])
		{
			levelScores[locationNumber - 1, levelNumber - 1] = scoreValue;
		}
	}

	public static void SaveTimesPlayed()
	{
		PlayerPrefs.SetInt("TIMES_PLAYED2", timesPlayed);
		PlayerPrefs.Flush();
	}

	/// <summary>
	/// Sums all 15 levels of one location, given 1-based.
	/// </summary>
	public static int GetLocationTotalScore(int locationNumber)
	{
		int totalScore = 0;
		for (int i = 0; i < numberOfLevelsPerLocation; i++)
		{
			totalScore += levelScores[locationNumber - 1, i];
		}
		return totalScore;
	}

	public static int GetTotalScore()
	{
		int totalScore = 0;
		for (int i = 0; i < numberOfLocations; i++)
		{
			for (int j = 0; j < numberOfLevelsPerLocation; j++)
			{
				totalScore += levelScores[i, j];
			}
		}
		return totalScore;
	}

	/// <summary>
	/// A level above the second array size (15) returns false, but the location is not
	/// range-checked. Every bit of achievementType must be set: with a stored 5, type 1 or 4 gives
	/// true and type 2 gives false.
	/// </summary>
	public static bool HasAchievement(int locationNumber, int levelNumber, int achievementType)
	{
		if (achievementValues.GetLength(1) < levelNumber)
		{
			return false;
		}
		int earnedAchievements = achievementValues[locationNumber - 1, levelNumber - 1];
		if ((earnedAchievements & achievementType) == achievementType)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Earned count over 15 levels × 3 kinds, truncated: 9 earned gives 9 / 45 × 100 = 20.
	/// </summary>
	public static int GetTotalAchievementsPercentageForLocation(int locationNumber)
	{
		return (int)((float)GetTotalNumberOfAchievementsForLocation(locationNumber) / ((float)numberOfLevelsPerLocation * (float)numberOfIngameAchievements) * 100f);
	}

	/// <summary>
	/// Looks at a single level. Location 6 stands for location 2, level 2; any other number means
	/// level 1 of that location. With numberOfLevelsPerLocation_LITE at 1 the divisor is 3, so one,
	/// two or three achievements give 33, 66 and 100 after truncation.
	/// </summary>
	public static int GetTotalAchievementsPercentageForLocation_LITE(int locationNumber)
	{
		float achievementsEarned = 0f;
		int levelNumber = 1;
		if (locationNumber == 6)
		{
			levelNumber = 2;
			locationNumber = 2;
		}
		if (HasAchievement(locationNumber, levelNumber, ACHIEVE_TYPE_SCORE))
		{
			achievementsEarned += 1f;
		}
		if (HasAchievement(locationNumber, levelNumber, ACHIEVE_TYPE_LIVES))
		{
			achievementsEarned += 1f;
		}
		if (HasAchievement(locationNumber, levelNumber, ACHIEVE_TYPE_TOKENS))
		{
			achievementsEarned += 1f;
		}
		return (int)(achievementsEarned / ((float)numberOfLevelsPerLocation_LITE * (float)numberOfIngameAchievements) * 100f);
	}

	/// <summary>
	/// Counts score, lives and tokens across all 4 × 15 levels, at most 180.
	/// </summary>
	public static int GetTotalNumberOfAchievements()
	{
		int achievementCount = 0;
		for (int i = 0; i < numberOfLocations; i++)
		{
			for (int j = 0; j < numberOfLevelsPerLocation; j++)
			{
				if (HasAchievement(i + 1, j + 1, ACHIEVE_TYPE_SCORE))
				{
					achievementCount++;
				}
				if (HasAchievement(i + 1, j + 1, ACHIEVE_TYPE_LIVES))
				{
					achievementCount++;
				}
				if (HasAchievement(i + 1, j + 1, ACHIEVE_TYPE_TOKENS))
				{
					achievementCount++;
				}
			}
		}
		return achievementCount;
	}

	/// <summary>
	/// Same count for one location, at most 45.
	/// </summary>
	public static int GetTotalNumberOfAchievementsForLocation(int locationNumber)
	{
		int achievementCount = 0;
		for (int i = 0; i < numberOfLevelsPerLocation; i++)
		{
			if (HasAchievement(locationNumber, i + 1, ACHIEVE_TYPE_SCORE))
			{
				achievementCount++;
			}
			if (HasAchievement(locationNumber, i + 1, ACHIEVE_TYPE_LIVES))
			{
				achievementCount++;
			}
			if (HasAchievement(locationNumber, i + 1, ACHIEVE_TYPE_TOKENS))
			{
				achievementCount++;
			}
		}
		return achievementCount;
	}

	public static bool IsRetinaAspect()
	{
		if (GetDeviceScreenType() == DEVICE_RETINA)
		{
			return true;
		}
		return false;
	}

	public static bool IsNonRetinaDevice()
	{
		if (GetDeviceScreenType() == DEVICE_NORMAL)
		{
			return true;
		}
		return false;
	}

	public static void SaveSoundSettings()
	{
		int value = 0;
		if (soundEnabled)
		{
			value = 1;
		}
		PlayerPrefs.SetInt("SOUND_ENABLED", value);
		PlayerPrefs.Flush();
	}

	/// <summary>
	/// Returns the larger side, whatever the orientation.
	/// </summary>
	public static float GetMaxScreenDimension()
	{
		float x = Screen.width;
		float y = Screen.height;
		return Mathf.Max(x, y);
	}

	public static bool IsIpadAspect()
	{
		if (GetDeviceScreenType() == DEVICE_IPAD)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Matches on the exact pixel count, so a resolution gives the same type in either orientation:
	/// 1024 × 768 and 768 × 1024 both give 786,432 and DEVICE_IPAD. Any size without a match is
	/// DEVICE_UNKNOWN.
	/// </summary>
	public static int GetDeviceScreenType()
	{
		if (Screen.width * Screen.height == 786432)
		{
			return DEVICE_IPAD;
		}
		if (Screen.width * Screen.height == 614400)
		{
			return DEVICE_RETINA;
		}
		if (Screen.width * Screen.height == 153600)
		{
			return DEVICE_NORMAL;
		}
		return DEVICE_UNKNOWN;
	}

	/// <summary>
	/// Races 1 to 16 go to locations 1 to 4 in blocks of four. After that, 17–19 map to 1, 20–22 to
	/// 2, 23–26 to 3 and anything higher to 4. Race 18 gives location 1, and 0 or a negative number
	/// also gives 1.
	/// </summary>
	public static int GetRaceLocation(int levelNumber)
	{
		if (levelNumber <= 4)
		{
			return 1;
		}
		if (levelNumber <= 8)
		{
			return 2;
		}
		if (levelNumber <= 12)
		{
			return 3;
		}
		if (levelNumber <= 16)
		{
			return 4;
		}
		if (levelNumber <= 19)
		{
			return 1;
		}
		if (levelNumber <= 22)
		{
			return 2;
		}
		if (levelNumber <= 26)
		{
			return 3;
		}
		return 4;
	}

	/// <summary>
	/// Clears the run's score, tokens and checkpoint and restores initNumberOfLives, but keeps the
	/// current level and location. It then persists the per-level values, the full user data and
	/// the score with its hash.
	/// </summary>
	public static void ResetLevelSelectGame()
	{
		levelSelectLastTokenCount = 0;
		levelSelectLastTokenBonus = 0;
		levelSelectCurrentScore = 0f;
		levelSelectTokensCollectedLevel = 0;
		levelSelectTokensCollectedTotal = 0;
		levelSelectCurrentCheckpointXPos = 0f;
		levelSelectCurrentCheckpointYPos = 0f;
		levelSelectNumberOfLives = initNumberOfLives;
		ResetLevelSelectLevelValues();
		SaveLevelSelectUserData();
		SaveLevelSelectScore();
	}

	/// <summary>
	/// Sets the defaults in memory only; ResetUserData follows it with the saves.
	/// </summary>
	public static void InitLevelSelectUserValues()
	{
		liteMode = INIT_liteMode;
		soundEnabled = true;
		soundVolume = 95f;
		showControls = true;
		menuCurrentPanelNumber = 1;
		levelSelectLastTokenCount = 0;
		levelSelectLastTokenBonus = 0;
		levelSelectCurrentLevelNumber = resetStartLevel;
		levelSelectCurrentLocationNumber = 1;
		levelSelectCurrentScore = 0f;
		levelSelectTokensCollectedLevel = 0;
		levelSelectTokensCollectedTotal = 0;
		levelSelectCurrentCheckpointXPos = 0f;
		levelSelectCurrentCheckpointYPos = 0f;
		levelSelectNumberOfLives = initNumberOfLives;
		levelSelectAutoMode = true;
		numberOfLevelsUnlocked[0] = 1;
		numberOfLevelsUnlocked[1] = 0;
		numberOfLevelsUnlocked[2] = 0;
		numberOfLevelsUnlocked[3] = 0;
		numberOfLevelsCompleted[0] = 0;
		numberOfLevelsCompleted[1] = 0;
		numberOfLevelsCompleted[2] = 0;
		numberOfLevelsCompleted[3] = 0;
		numberOfRacesUnlocked = 1;
		numberOfRacesCompleted = 0;
	}

	/// <summary>
	/// Returns a fixed string, which every save and load hash in this class mixes in.
	/// </summary>
	public static string GetPhoneUniqueID()
	{
		return "1010011010";
	}

	public static int GetCurrentHighScore(bool autoModeCheck)
	{
		if (autoModeCheck)
		{
			return currentHighScoreAuto;
		}
		return currentHighScoreManual;
	}

	public static string GetCurrentRank(bool autoModeCheck)
	{
		if (autoModeCheck)
		{
			return currentRankAuto;
		}
		return currentRankManual;
	}

	/// <summary>
	/// UTF-8 bytes go through MD5, and each of the 16 result bytes becomes two lowercase hex
	/// digits; PadLeft(2) turns the "a" for 0x0A into "0a". The result is already 32 characters, so
	/// the final PadLeft changes nothing. Callers compare with Equals, which is case-sensitive.
	/// </summary>
	public static string Md5Sum(string strToEncrypt)
	{
		UTF8Encoding uTF8Encoding = new UTF8Encoding();
		byte[] bytes = uTF8Encoding.GetBytes(strToEncrypt);
		MD5CryptoServiceProvider mD5CryptoServiceProvider = new MD5CryptoServiceProvider();
		byte[] hashBytes = mD5CryptoServiceProvider.ComputeHash(bytes);
		string hexDigest = string.Empty;
		for (int i = 0; i < hashBytes.Length; i++)
		{
			hexDigest += Convert.ToString(hashBytes[i], 16).PadLeft(2, '0');
		}
		return hexDigest.PadLeft(32, '0');
	}

	/// <summary>
	/// Reads levelSelectCurrentLocationNumber; values outside 1 to 4 give "NOT_SET".
	/// </summary>
	public static string GetLocationText()
	{
		if (levelSelectCurrentLocationNumber == 1)
		{
			return "FOREST HUMP";
		}
		if (levelSelectCurrentLocationNumber == 2)
		{
			return "MIAMI SLICE";
		}
		if (levelSelectCurrentLocationNumber == 3)
		{
			return "OILING POINT";
		}
		if (levelSelectCurrentLocationNumber == 4)
		{
			return "HELL HOLE";
		}
		return "NOT_SET";
	}

	/// <summary>
	/// Writes lives without refreshing the "LSNLVH" hash; SaveLevelSelectUserData writes both.
	/// </summary>
	public static void SaveLevelSelectUserLives()
	{
		PlayerPrefs.SetInt("LEVEL_SELECT_NUMBER_OF_LIVES", levelSelectNumberOfLives);
		PlayerPrefs.Flush();
	}

	/// <summary>
	/// Stores tokens, the checkpoint and the score truncated to int, then a hash over that int
	/// under "LSCSCH", which LoadLevelSelectUserData checks.
	/// </summary>
	public static void SaveLevelSelectScore()
	{
		PlayerPrefs.SetInt("LEVEL_SELECT_TOKENS_TOTAL", levelSelectTokensCollectedTotal);
		PlayerPrefs.SetInt("LEVEL_SELECT_TOKENS_LEVEL", levelSelectTokensCollectedLevel);
		PlayerPrefs.SetFloat("LEVEL_SELECT_CURRENT_CHECKPOINT_X", levelSelectCurrentCheckpointXPos);
		PlayerPrefs.SetFloat("LEVEL_SELECT_CURRENT_CHECKPOINT_Y", levelSelectCurrentCheckpointYPos);
		PlayerPrefs.SetInt("LEVEL_SELECT_CURRENT_SCORE", (int)levelSelectCurrentScore);
		// The hash is taken over the int-cast value that gets stored, as the load checks it.
		levelSelectCurrentScoreHash = Md5Sum(string.Empty + (int)levelSelectCurrentScore + "YOUR_SAVE_SALT" + GetPhoneUniqueID());
		PlayerPrefs.SetString("LSCSCH", levelSelectCurrentScoreHash);
		PlayerPrefs.Flush();
	}

	/// <summary>
	/// Stores the panel number and keeps menuCurrentPanelNumber in step; LoadLevelSelectUserData
	/// reads it back.
	/// </summary>
	public static void SaveMenuCurrentPanel(int panelNumber)
	{
		PlayerPrefs.SetInt("MENU_PANEL_NUMBER", panelNumber);
		menuCurrentPanelNumber = panelNumber;
		PlayerPrefs.Flush();
	}

	/// <summary>
	/// The full save, settings included.
	/// </summary>
	public static void SaveLevelSelectUserData()
	{
		SaveLevelSelectUserData(false);
	}

	/// <summary>
	/// Needs exact equality with numberOfLevelsPerLocation (15).
	/// </summary>
	public static bool IsLocationFinished(int locationNumber)
	{
		if (numberOfLevelsCompleted[locationNumber - 1] == numberOfLevelsPerLocation)
		{
			return true;
		}
		return false;
	}

	public static bool IsRacesFinished()
	{
		if (numberOfRacesCompleted == numberOfRaces)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Always writes the level, the lives with their "LSNLVH" hash, and the checkpoint. With
	/// savingInGame false it also writes auto mode, liteMode (under "AUDIO_VOLUME"),
	/// tapjoyCoinsCount, controls, sound, volume, times played, player name and skater choice. The
	/// current score and the unlock counts have their own save methods.
	/// </summary>
	public static void SaveLevelSelectUserData(bool savingInGame)
	{
		int autoModeValue = 0;
		int soundEnabledValue = 0;
		int showControlsValue = 0;
		int value4 = 0;
		int useSkaterValue = 0;
		if (levelSelectAutoMode)
		{
			autoModeValue = 1;
		}
		if (showControls)
		{
			showControlsValue = 1;
		}
		if (soundEnabled)
		{
			soundEnabledValue = 1;
		}
		if (liteMode)
		{
			value4 = 1;
		}
		if (useSkater)
		{
			useSkaterValue = 1;
		}
		PlayerPrefs.SetInt("LEVEL_SELECT_CURRENT_LEVEL", levelSelectCurrentLevelNumber);
		PlayerPrefs.SetInt("LEVEL_SELECT_NUMBER_OF_LIVES", levelSelectNumberOfLives);
		levelSelectNumberOfLivesHash = Md5Sum(string.Empty + levelSelectNumberOfLives + "YOUR_SAVE_SALT" + GetPhoneUniqueID());
		PlayerPrefs.SetString("LSNLVH", levelSelectNumberOfLivesHash);
		PlayerPrefs.SetFloat("LEVEL_SELECT_CURRENT_CHECKPOINT_X", levelSelectCurrentCheckpointXPos);
		PlayerPrefs.SetFloat("LEVEL_SELECT_CURRENT_CHECKPOINT_Y", levelSelectCurrentCheckpointYPos);
		if (!savingInGame)
		{
			PlayerPrefs.SetInt("LEVEL_SELECT_AUTO_MODE", autoModeValue);
			PlayerPrefs.SetInt("AUDIO_VOLUME", value4);
			PlayerPrefs.SetInt("TAPJOY_COINS", tapjoyCoinsCount);
			PlayerPrefs.SetInt("SHOW_CONTROLS", showControlsValue);
			PlayerPrefs.SetInt("SOUND_ENABLED", soundEnabledValue);
			PlayerPrefs.SetFloat("SOUND_VOLUME", soundVolume);
			PlayerPrefs.SetInt("TIMES_PLAYED2", timesPlayed);
			PlayerPrefs.SetString("PLAYER_NAME", currentPlayerName);
			PlayerPrefs.SetInt("USE_SKATER", useSkaterValue);
		}
		PlayerPrefs.Flush();
	}

	/// <summary>
	/// Zeroes the level's start score and slam count, in memory and in storage.
	/// </summary>
	public static void ResetLevelSelectLevelValues()
	{
		levelSelectLevelStartScore = 0;
		levelSelectLevelSlamCount = 0;
		PlayerPrefs.SetInt("LEVEL_SELECT_LEVEL_START_SCORE", levelSelectLevelStartScore);
		PlayerPrefs.SetInt("LEVEL_SELECT_LEVEL_SLAM_COUNT", levelSelectLevelSlamCount);
		PlayerPrefs.Flush();
	}

	/// <summary>
	/// Increments and persists on each call, so the stored count survives a restart in the middle
	/// of a level.
	/// </summary>
	public static void AddLevelSelectSlamCount()
	{
		levelSelectLevelSlamCount++;
		PlayerPrefs.SetInt("LEVEL_SELECT_LEVEL_SLAM_COUNT", levelSelectLevelSlamCount);
		PlayerPrefs.Flush();
	}

	public static void SaveAskedForReviewCount()
	{
		PlayerPrefs.SetInt("ASK_REVIEW", askedForReviewCount);
		PlayerPrefs.Flush();
	}

	/// <summary>
	/// Restores what the saves above write, turning stored 1/0 flags back into bools. The score is
	/// checked against its hash and set to 0 on a mismatch. Scores, achievements, race times and
	/// flags are loaded by their own methods.
	/// </summary>
	public static void LoadLevelSelectUserData()
	{
		int showControlsValue = 0;
		int soundEnabledValue = 0;
		int autoModeValue = 0;
		int reachedTourEndValue = 0;
		int useSkaterValue = 0;
		int num6 = 0;
		int num7 = 0;
		int num8 = 0;
		num6 = PlayerPrefs.GetInt("PURCHASED_RACE");
		num7 = PlayerPrefs.GetInt("PURCHASED_SKATER");
		// num8 first holds the unlock-all purchase and is reused below for "AUDIO_VOLUME", so the
		// purchase test must stay before that reuse.
		num8 = PlayerPrefs.GetInt("PURCHASED_UNLOCK_ALL");
		askedForReviewCount = PlayerPrefs.GetInt("ASK_REVIEW");
		purchasedRace = true;
		if (num7 == 1)
		{
			purchasedSkater = true;
		}
		if (num8 == 1)
		{
			purchasedUnlockAll = true;
		}
		// In the editor, the skater and race purchases count as owned whatever is stored.
		if (Application.isEditor)
		{
			purchasedSkater = true;
			purchasedRace = true;
		}
		menuCurrentPanelNumber = PlayerPrefs.GetInt("MENU_PANEL_NUMBER");
		reachedTourEndValue = PlayerPrefs.GetInt("HALF_WAY");
		if (reachedTourEndValue == 0)
		{
			reachedTourEnd = false;
		}
		else
		{
			reachedTourEnd = true;
		}
		levelSelectCurrentScore = PlayerPrefs.GetInt("LEVEL_SELECT_CURRENT_SCORE");
		levelSelectCurrentScoreHash = PlayerPrefs.GetString("LSCSCH");
		// Here the loaded int is converted to float and then to string, which gives the same text
		// as the int the save hashed.
		string computedScoreHash = Md5Sum(string.Empty + levelSelectCurrentScore + "YOUR_SAVE_SALT" + GetPhoneUniqueID());
		if (!computedScoreHash.Equals(levelSelectCurrentScoreHash))
		{
			levelSelectCurrentScore = 0f;
		}
		levelSelectNumberOfLives = PlayerPrefs.GetInt("LEVEL_SELECT_NUMBER_OF_LIVES");
		levelSelectNumberOfLivesHash = PlayerPrefs.GetString("LSNLVH");
		string computedLivesHash = Md5Sum(string.Empty + levelSelectNumberOfLives + "YOUR_SAVE_SALT" + GetPhoneUniqueID());
		if (!computedLivesHash.Equals(computedLivesHash))
		{
			levelSelectNumberOfLives = 0;
		}
		numberOfRacesUnlocked = PlayerPrefs.GetInt("NUMBER_OF_RACES_UNLOCKED");
		// A stored 0 is raised to 1, so a fresh save still offers its first race.
		if (numberOfRacesUnlocked == 0)
		{
			numberOfRacesUnlocked = 1;
		}
		numberOfRacesCompleted = PlayerPrefs.GetInt("NUMBER_OF_RACES_COMPLETED");
		levelSelectCurrentCheckpointXPos = PlayerPrefs.GetFloat("LEVEL_SELECT_CURRENT_CHECKPOINT_X");
		levelSelectCurrentCheckpointYPos = PlayerPrefs.GetFloat("LEVEL_SELECT_CURRENT_CHECKPOINT_Y");
		levelSelectTokensCollectedTotal = PlayerPrefs.GetInt("LEVEL_SELECT_TOKENS_TOTAL");
		levelSelectTokensCollectedLevel = PlayerPrefs.GetInt("LEVEL_SELECT_TOKENS_LEVEL");
		showControlsValue = PlayerPrefs.GetInt("SHOW_CONTROLS");
		soundEnabledValue = PlayerPrefs.GetInt("SOUND_ENABLED");
		useSkaterValue = PlayerPrefs.GetInt("USE_SKATER");
		autoModeValue = PlayerPrefs.GetInt("LEVEL_SELECT_AUTO_MODE");
		soundVolume = PlayerPrefs.GetFloat("SOUND_VOLUME");
		timesPlayed = PlayerPrefs.GetInt("TIMES_PLAYED2");
		// Reused for the lite flag: 1 here becomes liteMode true further down.
		num8 = PlayerPrefs.GetInt("AUDIO_VOLUME");
		tapjoyCoinsCount = PlayerPrefs.GetInt("TAPJOY_COINS");
		bool isEditor = Application.isEditor;
		numberOfLevelsUnlocked[0] = PlayerPrefs.GetInt("LEVELS_UNLOCKED_1");
		numberOfLevelsUnlocked[1] = PlayerPrefs.GetInt("LEVELS_UNLOCKED_2");
		numberOfLevelsUnlocked[2] = PlayerPrefs.GetInt("LEVELS_UNLOCKED_3");
		numberOfLevelsUnlocked[3] = PlayerPrefs.GetInt("LEVELS_UNLOCKED_4");
		numberOfLevelsCompleted[0] = PlayerPrefs.GetInt("LEVELS_COMPLETED_1");
		numberOfLevelsCompleted[1] = PlayerPrefs.GetInt("LEVELS_COMPLETED_2");
		numberOfLevelsCompleted[2] = PlayerPrefs.GetInt("LEVELS_COMPLETED_3");
		numberOfLevelsCompleted[3] = PlayerPrefs.GetInt("LEVELS_COMPLETED_4");
		if (numberOfLevelsUnlocked[0] == 0)
		{
			numberOfLevelsUnlocked[0] = 1;
		}
		scoreAutoHash = PlayerPrefs.GetString("ASCH");
		scoreManualHash = PlayerPrefs.GetString("MSCH");
		levelSelectLevelStartScore = PlayerPrefs.GetInt("LEVEL_SELECT_LEVEL_START_SCORE");
		levelSelectLevelSlamCount = PlayerPrefs.GetInt("LEVEL_SELECT_LEVEL_SLAM_COUNT");
		if (autoModeValue == 1)
		{
			levelSelectAutoMode = true;
		}
		else
		{
			levelSelectAutoMode = false;
		}
		if (showControlsValue == 1)
		{
			showControls = true;
		}
		else
		{
			showControls = false;
		}
		if (soundEnabledValue == 1)
		{
			soundEnabled = true;
		}
		else
		{
			soundEnabled = false;
		}
		if (num8 == 1)
		{
			liteMode = true;
		}
		else
		{
			liteMode = false;
		}
		if (useSkaterValue == 1)
		{
			useSkater = true;
		}
		else
		{
			useSkater = false;
		}
	}

	/// <summary>
	/// DeleteAll removes every stored key, purchases included. The defaults from
	/// InitLevelSelectUserValues are then written back, along with the unlock and completion
	/// counts. The in-memory levelScores, achievementValues, raceTimes and raceFlags are not
	/// cleared here, only their stored keys.
	/// </summary>
	public static void ResetUserData()
	{
		PlayerPrefs.DeleteAll();
		InitLevelSelectUserValues();
		purchasedRace = false;
		purchasedSkater = false;
		purchasedUnlockAll = false;
		SaveLevelSelectUserData();
		PlayerPrefs.SetInt("LEVELS_UNLOCKED_1", numberOfLevelsUnlocked[0]);
		PlayerPrefs.SetInt("LEVELS_UNLOCKED_2", numberOfLevelsUnlocked[1]);
		PlayerPrefs.SetInt("LEVELS_UNLOCKED_3", numberOfLevelsUnlocked[2]);
		PlayerPrefs.SetInt("LEVELS_UNLOCKED_4", numberOfLevelsUnlocked[3]);
		PlayerPrefs.SetInt("LEVELS_COMPLETED_1", numberOfLevelsCompleted[0]);
		PlayerPrefs.SetInt("LEVELS_COMPLETED_2", numberOfLevelsCompleted[1]);
		PlayerPrefs.SetInt("LEVELS_COMPLETED_3", numberOfLevelsCompleted[2]);
		PlayerPrefs.SetInt("LEVELS_COMPLETED_4", numberOfLevelsCompleted[3]);
		PlayerPrefs.Flush();
	}

	/// <summary>
	/// Opens all 15 levels of each location and persists the counts; the levels-completed counts
	/// are unchanged.
	/// </summary>
	public static void UnlockAllLevels()
	{
		numberOfLevelsUnlocked[0] = numberOfLevelsPerLocation;
		numberOfLevelsUnlocked[1] = numberOfLevelsPerLocation;
		numberOfLevelsUnlocked[2] = numberOfLevelsPerLocation;
		numberOfLevelsUnlocked[3] = numberOfLevelsPerLocation;
		PlayerPrefs.SetInt("LEVELS_UNLOCKED_1", numberOfLevelsUnlocked[0]);
		PlayerPrefs.SetInt("LEVELS_UNLOCKED_2", numberOfLevelsUnlocked[1]);
		PlayerPrefs.SetInt("LEVELS_UNLOCKED_3", numberOfLevelsUnlocked[2]);
		PlayerPrefs.SetInt("LEVELS_UNLOCKED_4", numberOfLevelsUnlocked[3]);
		PlayerPrefs.Flush();
	}

	/// <summary>
	/// Only raises the count; an equal or lower value changes nothing and does not flush.
	/// </summary>
	public static void SaveNumberOfRacesUnlocked(int raceUnlocked)
	{
		if (raceUnlocked > numberOfRacesUnlocked)
		{
			numberOfRacesUnlocked = raceUnlocked;
			PlayerPrefs.SetInt("NUMBER_OF_RACES_UNLOCKED", numberOfRacesUnlocked);
			PlayerPrefs.Flush();
		}
	}

	/// <summary>
	/// Sets the completed count to exactly 1, lowering it if it was higher.
	/// </summary>
	public static void SaveRaceCompleted_LITE()
	{
		numberOfRacesCompleted = 1;
		PlayerPrefs.SetInt("NUMBER_OF_RACES_COMPLETED", numberOfRacesCompleted);
		PlayerPrefs.Flush();
	}

	/// <summary>
	/// Only raises the count, like SaveNumberOfRacesUnlocked.
	/// </summary>
	public static void SaveNumberOfRacesCompleted(int raceCompleted)
	{
		if (raceCompleted > numberOfRacesCompleted)
		{
			numberOfRacesCompleted = raceCompleted;
			PlayerPrefs.SetInt("NUMBER_OF_RACES_COMPLETED", numberOfRacesCompleted);
			PlayerPrefs.Flush();
		}
	}

	/// <summary>
	/// A value above 15 returns without flushing. A value not above the current count leaves it as
	/// it is, but still flushes.
	/// </summary>
	public static void SaveNumberOfLevelsUnlocked(int locationForLevel, int levelToUnlock)
	{
		if (levelToUnlock > numberOfLevelsPerLocation)
		{
			return;
		}
		if (levelToUnlock > numberOfLevelsUnlocked[locationForLevel - 1])
		{
			numberOfLevelsUnlocked[locationForLevel - 1] = levelToUnlock;
			PlayerPrefs.SetInt("LEVELS_UNLOCKED_" + locationForLevel, numberOfLevelsUnlocked[locationForLevel - 1]);
		}
		PlayerPrefs.Flush();
	}

	/// <summary>
	/// Unlike the unlock count, no upper bound is checked, so a value above 15 is stored and
	/// IsLocationFinished then returns false for that location.
	/// </summary>
	public static void SaveNumberOfLevelsCompleted(int locationForLevel, int levelCompleted)
	{
		if (levelCompleted > numberOfLevelsCompleted[locationForLevel - 1])
		{
			numberOfLevelsCompleted[locationForLevel - 1] = levelCompleted;
			PlayerPrefs.SetInt("LEVELS_COMPLETED_" + locationForLevel, numberOfLevelsCompleted[locationForLevel - 1]);
		}
		PlayerPrefs.Flush();
	}

	/// <summary>
	/// Finds the chosen corner in world space at the camera's near clip plane, then moves inward by
	/// the padding. The padding is added straight to the world coordinates: top-left with padding
	/// (1, 2) lands one world unit right and two down. The transform keeps its own z.
	/// </summary>
	public static void SetTransformRelativeToCorner(GUICorner theCorner, float xPaddingScreenPixels, float yPaddingScreenPixels, Transform theTransform, Camera theCamera)
	{
		Vector3 cornerPosition = Vector3.zero;
		float z = theTransform.position.z;
		if (theCorner == GUICorner.CORNER_TOP_LEFT)
		{
			cornerPosition = theCamera.ScreenToWorldPoint(new Vector3(0f, theCamera.pixelHeight, theCamera.nearClipPlane));
			cornerPosition = new Vector3(cornerPosition.x + xPaddingScreenPixels, cornerPosition.y - yPaddingScreenPixels, cornerPosition.z);
		}
		else if (theCorner == GUICorner.CORNER_TOP_RIGHT)
		{
			cornerPosition = theCamera.ScreenToWorldPoint(new Vector3(theCamera.pixelWidth, theCamera.pixelHeight, theCamera.nearClipPlane));
			cornerPosition = new Vector3(cornerPosition.x - xPaddingScreenPixels, cornerPosition.y - yPaddingScreenPixels, cornerPosition.z);
		}
		else if (theCorner == GUICorner.CORNER_BOTTOM_LEFT)
		{
			// Viewport (0, 0) is the same bottom-left point as screen (0, 0), so this branch
			// matches the others even though it uses a different call.
			cornerPosition = theCamera.ViewportToWorldPoint(new Vector3(0f, 0f, theCamera.nearClipPlane));
			cornerPosition = new Vector3(cornerPosition.x + xPaddingScreenPixels, cornerPosition.y + yPaddingScreenPixels, cornerPosition.z);
		}
		else if (theCorner == GUICorner.CORNER_BOTTOM_RIGHT)
		{
			cornerPosition = theCamera.ScreenToWorldPoint(new Vector3(theCamera.pixelWidth, 0f, theCamera.nearClipPlane));
			cornerPosition = new Vector3(cornerPosition.x - xPaddingScreenPixels, cornerPosition.y + yPaddingScreenPixels, cornerPosition.z);
		}
		theTransform.position = new Vector3(cornerPosition.x, cornerPosition.y, z);
	}
}
