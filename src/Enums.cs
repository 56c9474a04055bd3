/// <summary>
/// The screen a status is reported for; its number is what the ad placements in the settings list.
/// </summary>
public enum ReachedPage
{
    Menu,
    InGame,
    LevelComplete,
    LevelFail
}

public enum RewardType
{
    None,
    Coins,
    Unlock,
    WatchToResume,
    Double,
    ShopCoins
}

public enum AlertType
{
    None,
    Quit,
    Rate,
    Share
}

public enum SignInEvent
{
    None
}
