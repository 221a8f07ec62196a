/*
 * Keeps the best score in PlayerPrefs under "highscore". Awake reads the stored value, then keeps
 * the first instance and destroys the game object of any later one. ReportScore writes a score
 * only when it beats the stored best.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class SocialManager : MonoBehaviour
{
    public enum Platforms { Android, IOS, Editor }

    public static SocialManager instance;

    Platforms platform;
    string LeaderBoard_GPS_ID = "LEADERBOARD_ID_PLACEHOLDER";
    public int m_highScore { get;private set; }

    bool m_authenticated;

    void Awake()
    {
        LoadScoreLocal();

        if (instance == null)
        {
            instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
    }

    void Start()
    {
    }

    public void ReportScore(int score)
    {
        SaveScoreLocal(score);
    }

    void SaveScoreLocal(int score)
    {
        //save local is score is higher 
        if (score > m_highScore)
        {
            m_highScore = score;
            PlayerPrefs.SetInt("highscore", m_highScore);
        }
    }
    void LoadScoreLocal()
    {
        // A missing key yields 0, so any positive first score gets saved.
        m_highScore = PlayerPrefs.GetInt("highscore", 0);
    }
}
