/*
 * Spawns trains and coins on the levels while generation is on. Begin resets the timer, draws a
 * cooldown and starts the coin coroutine, which Stop ends. Once the cooldown passes, Update tries
 * a train on the current level and on one random neighbour.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Generator : MonoBehaviour {

	public static Generator instance { get; private set; }

	private bool isGenerating;
	private float timer;
	private float coolDown;

	private void Awake() {
		instance = this;
	}

	public void Begin() {
		timer = 0;
		coolDown = Random.Range(Constants.TRAIN_GEN_COOLDOWN_MIN, Constants.TRAIN_GEN_COOLDOWN_MAX);
		isGenerating = true;
		// Stop must use this same name to end the coroutine.
		StartCoroutine("GenerateCoins");	
	}

	public void Stop() {
		isGenerating = false;
		StopCoroutine("GenerateCoins");
	}

	public void Update() {
		if (isGenerating) {
			timer += Time.deltaTime;
			if (timer >= coolDown) {
				Generate(LevelManager.instance.CurrentLevel);
				// Integer Range excludes the max, so this is 0 or 1.
				if (Random.Range(0, 2) == 0) {
					Generate(LevelManager.instance.GetLevelUpper(false));
				} else {
					Generate(LevelManager.instance.GetLevelLower(false));
				}
			}
		}
	}

	private void Generate(Level level) {
		// Spawns only if the level's last train is missing, inactive, or past the left screen
		// edge; otherwise the timer is not reset, so this retries every frame.
		if (level.lastTrain == null || !level.lastTrain.gameObject.activeSelf || level.lastTrain.lastBody.position.x <= -CameraController.instance.WIDTH_HALF) {
			level.warnSign.Activate(2);
			AudioManager.instance.Warning();
			
			GameObject trainObj = ObjectPool.GetPooledObj(ObjectPool.instance.TrainPool);
			Train train = trainObj.GetComponent<Train>();
			
			Vector2 pos = level.SpawnPoint;
			pos.y += train.sprite_height / 2;
			
			if (train.sprite_height / 2 == 0) {
				pos.y += 0.5f;
			}
			
			train.SetPosition(pos);
			AudioManager.instance.Train();
			
			train.Init();
			
			timer = 0;
			
			int score = ScoreManager.instance.GetScore();
			// Integer division: a score of 2500 shortens both bounds by 2.
			coolDown = Random.Range(Constants.TRAIN_GEN_COOLDOWN_MIN-(score/1000), Constants.TRAIN_GEN_COOLDOWN_MAX-(score/1000));
			
			level.lastTrain = train;
		} 
	}

	private IEnumerator GenerateCoins() {
		Level[] levels = LevelManager.instance.GetLevels();
		while (isGenerating) {
			yield return new WaitForSeconds(Random.Range(Constants.COIN_GEN_MIN, Constants.COIN_GEN_MAX));
			GameObject obj = ObjectPool.GetPooledObj(ObjectPool.instance.CoinPool);
			Coin coin = obj.GetComponent<Coin>();
			
			// Zero gravity keeps the coin at its spawn height.
			coin.body2d.gravityScale = 0;
			
			Vector2 pos = levels[Random.Range(0, levels.Length)].SpawnPoint;
			pos.y += coin.sprite_height / 0.7f;
			
			if (coin.sprite_height / 0.7f == 0) {
				pos.y += 0.79f;
			}
			
			coin.SetPosition(pos);
			coin.Init();
		}
	}

}
