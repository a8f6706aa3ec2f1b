/// <summary>
/// Groups the game's shared enumerations; other classes compare against PlayerState and log
/// AnalyticEvents values.
/// </summary>
public static class Enums
{
	public enum AnimType
	{
		Climb,
		Fall
	}

    public enum CharacterType
	{ 
		Croc,
		Elephant,
		Giraffe,
		Penguin,
		Racoon,
		Rhino,
		Shark,
		Snake,
		Tiger,
		Turtle
	}
}

public enum AnalyticEvents
{
    Restart,
    GameOver,
    SelectedCharacter,
    PurchasedCharacter
}

public enum IncentivizedAdType
{
    CharacterUnlock,
    Revive
}

public enum PlayerState
{
    Idle,
    Climb,
    Fall,
    GameOver
}
