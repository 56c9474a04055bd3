// Stand-in for the maker's Play Games wrapper (PlayGameServicesHandler): sign-in, achievements and
// the leaderboard. Not Play Games: sign-in always succeeds; every call is printed.
using System;

public class PlayGameServicesHandler : ServiceStandIn<PlayGameServicesHandler>
{
    public static event Action<bool> PlayGamesSignInEvent;
    bool signedIn;

    public bool IsSignedIn() { return signedIn; }

    public void AuthenticateOrLogin(SignInEvent signInEvent) { SignIn(true); }

    public void PlayGamesButtonClick() { SignIn(!signedIn); }

    void SignIn(bool value)
    {
        signedIn = value;
        Say(value ? "[sign-in] signed in" : "[sign-in] signed out");
        PlayGamesSignInEvent?.Invoke(value);
    }

    public void UnlockAchievement(int index) { Say("[achievement] " + index + " unlocked"); }
    public void PushScoreToLeaderBoard(int score, string leaderboardId) { Say("[leaderboard] score " + score + " posted"); }
    public void ShowAcheivements() { Say("[sign-in] achievements shown"); }
    public void ShowLeaderBoard(string leaderboardId) { Say("[sign-in] leaderboard shown"); }
}
