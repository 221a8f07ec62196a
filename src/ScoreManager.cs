/*
 * Holds the current run's score and coin count behind a static instance. Score grows only while GM
 * reports the player alive, and each change is pushed to GUIManager. Each UpdateCoins call adds
 * one coin, and Reset zeroes both counts.
 */
using UnityEngine;

public class ScoreManager : MonoBehaviour
{
    public static ScoreManager instance;
    int score = 0, coins = 0;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {

    }

    public void UpdateScore(int num)
    {
        // Points reported after death are dropped and the display is left unchanged.
        if (GM.instance.isPlayerAlive())
        {
            score += num;
            GUIManager.instance.UpdateScore(score);
        }
    }
    public void GiveCoins(int num)
    {
    }
    public void UpdateCoins()
    {
        coins += 1;

    }

    public int GetScore()
    {
        return score;
    }
    public int GetCoins()
    {
        return coins;
    }
    public void Reset()
    {
        score = 0; coins = 0;
    }

    void Update()
    {

    }
}
