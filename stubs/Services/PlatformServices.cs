// Stand-in for the platform's leaderboard, sign-in and share services: keeps what it is given and prints it.
using UnityEngine;

public class PlatformServices
{
    public int BestScore { get; private set; }
    public bool SignedIn { get; private set; }
    public string LastShared { get; private set; }

    public void ReportScore(int score)
    {
        if (score > BestScore)
            BestScore = score;
        Debug.Log($"Leaderboard: score {score} reported, best {BestScore}");
    }

    public void ShowLeaderboard()
    {
        Debug.Log($"Leaderboard: best {BestScore}");
    }

    public void SignIn()
    {
        SignedIn = true;
        Debug.Log("Services: signed in");
    }

    public void SignOut()
    {
        SignedIn = false;
        Debug.Log("Services: signed out");
    }

    public void Share(string text, string imageFileName)
    {
        LastShared = text;
        Debug.Log(imageFileName == null ? $"Share: {text}" : $"Share: {text} [{imageFileName}]");
    }
}
