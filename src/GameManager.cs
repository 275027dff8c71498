public enum PageState
{
	MAIN_MENU,
	STORE_MAIN_MENU,
	STORE_UPGRADE,
	UPGRADE,
	INSUFFICIENT_MONEY,
	INGAME,
	PAUSE,
	LEVEL_FAILED
}

/// <summary>
/// One instance kept across scenes: the page the player is on and the visit counters.
/// </summary>
public class GameManager
{
	static GameManager _instance;
	public static GameManager Instance {
		get
		{
			if(_instance == null)
			{
				_instance = new GameManager();
			}
			return _instance;
		}
	}

	public PageState currentState;
	public int truckVisitCount;
	public int levelVisitCount;
}
