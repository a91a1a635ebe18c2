/// <summary>
/// The game's shared state. The dress-up codes use GamePlay's slots and the make-up codes use
/// MakeUpGamePlay's; ReserveCode is the preset every make-up visit starts from.
/// </summary>
public class DataCentre
{
    // 1-based, so level 1 is TotalLevels[0].
    public static int CurrentLevel = 1;

    public static bool[] UnlockLevels = new bool[] { true, false, false, false, false, false, false, false, false, false };

    public static int Coins;

    public static int currentCharacter;

    public static int[] Girl1Code = new int[] { 0,0,0,-1,-1,-1,-1,0 };
    public static int[] Girl2Code = new int[] { 0,0,0,-1,-1,-1,-1,0 };
    public static int[] Girl3Code = new int[] { 0,0,0,-1,-1,-1,-1,0 };

    public static int[] Girl1MakeCode = new int[] { -1, -1, 0, -1, -1, -1, -1, -1, -1 };
    public static int[] Girl2MakeCode = new int[] { -1, -1, 0, -1, -1, -1, -1, -1, -1 };
    public static int[] Girl3MakeCode = new int[] { -1, -1, 0, -1, -1, -1, -1, -1, -1 };

    public static int[] ReserveCode = new int[] { -1, -1, 0, -1, -1, -1, -1, -1, -1 };

    // True until the character carousel's intro has played.
    public static bool isGameFirstTime = true;

    public static int GamePlayMode;

    public static int SoundCounter;

    public static string GAME_URL = "https://play.google.com/store/apps/details?id=com.ExampleStudio.DressUp";
}
