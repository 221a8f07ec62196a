/*
 * Runs the game's lifecycle as a scene-wide singleton. On start it sets up the level and spawns
 * the player at the level's jump point. StartGame, GameOver and RestartGame then flip a running
 * flag and pass the change on to the ad, audio, score, social and GUI managers.
 */
using UnityEngine;

public class GM : MonoBehaviour {


    public static GM instance { get; private set; }


    private bool _gameRunning = false;
    public Player player;


    void Awake()
    {
        // Set in Awake so other scripts can reach GM.instance from their own Start.
        instance = this;
    }
    void Start()
    {
        Application.targetFrameRate = 60;
        InitGame();
    }

	void InitGame()
    {
        // The level is set up before the player is spawned, because the spawn position is read
        // from CurrentLevel.JumpPoint.
        LevelManager.instance.InitLevel();


        GameObject holder = Resources.Load<GameObject>("Prefabs/player");
        GameObject playerObj = Instantiate(holder, Vector2.zero, Quaternion.identity);
        player = playerObj.GetComponent<Player>();
        player.SetPosition(LevelManager.instance.CurrentLevel.JumpPoint);
    }

    public void StartGame()
    {
        _gameRunning = true;
        Ads.instance.LoadAd();
        AudioManager.instance.ChangeMusic(false);
    }

	void Update () {
	
	}

    public void RestartGame()
    {

        ObjectPool.instance.Reset();
        player.Reset();
        LevelManager.instance.Reset();
        CameraController.instance.FocusPlayer(player.transform);
        ScoreManager.instance.Reset();
        AudioManager.instance.ChangeMusic(true);
    }

    public void GameContinue()
    {

    }

    public void GameOver()
    {
        _gameRunning = false;
        Generator.instance.Stop();
        SocialManager.instance.ReportScore(ScoreManager.instance.GetScore());
        GUIManager.instance.UpdateBestScore();
        Ads.instance.DisplayAd();
        AudioManager.instance.StopMusic();
    }

    public bool isPlayerAlive()
    {
        // Returns the running flag, not any health value. It is true from StartGame until
        // GameOver, and RestartGame leaves it unchanged.
        return _gameRunning;
    }

}
