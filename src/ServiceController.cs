using UnityEngine;

/// <summary>
/// The platform services the game uses: leaderboard (best score), sign-in and share.
/// Here they go to PlatformServices, which keeps what it is given.
/// </summary>
public class ServiceController : Singletone<ServiceController>
{
    [Header("Text shared by the share button")]
    public string shareText = "Break the glass in Glass Tube!";

    public PlatformServices Services { get; } = new PlatformServices();

    public void SetTop(int value)
    {
        Services.ReportScore(value);
    }

    public void ShowTop()
    {
        Services.ShowLeaderboard();
    }

    public void Login()
    {
        Services.SignIn();
        ShowSignedIn();
    }

    public void Logout()
    {
        Services.SignOut();
        ShowSignedIn();
    }

    // The settings panel offers logout while signed in, login otherwise.
    void ShowSignedIn()
    {
        GameSettings.UI.gpgsLoginButton.gameObject.SetActive(!Services.SignedIn);
        GameSettings.UI.gpgsLogoutButton.gameObject.SetActive(Services.SignedIn);
    }

    public void Share()
    {
        Share(shareText);
    }

    public void Share(string text)
    {
        Share(text, null);
    }

    public void Share(string text, string imageFileName)
    {
        Services.Share(text, imageFileName);
    }
}
