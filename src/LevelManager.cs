using System;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Creates and loads a bunch of levels as backgrounds.
/// Possesses some utility methods to work with them.
/// </summary>
public class LevelManager: MonoBehaviour
{
	GameObject levelPrefab;

	#region Levels
	List<Sprite> levelSprites = new List<Sprite>();

	public static LevelManager instance { get; private set; }

	public Level CurrentLevel
	{
		// This throws until InitLevel has filled levels.
		get { return levels [currentLevelIndex]; }
	}
	public List<Level> levels { get; private set;}

	/// <summary>
	/// The index of the current level in the levels list.
	/// </summary>
	public int currentLevelIndex;
	
	/// <summary>
	/// How many levels are there.
	/// </summary>
	int levelAmt = 4;
	#endregion
	
	void Awake()
	{
		instance = this;

		levelPrefab = Resources.Load<GameObject>("Prefabs/level");
		levels = new List<Level> ();
	}
	
	/// <summary>
	/// Constants.LevelNameSet must have at least levelAmt names, or levelSprites[spriteIndex]
	/// throws.
	/// </summary>
	public void InitLevel()
	{
		foreach (var sprite in Constants.LevelNameSet) {
			Sprite sp = ResourcesManager.instance.GetSprite(sprite);
			levelSprites.Add(sp);
		}

		int spriteIndex = 0;
		Vector2 pos = Vector2.zero;

		//For each level, create it at a difference location to the already existent.
		for (int i = levelAmt; i > 0; i--) 
		{
			Level level = Instantiate (levelPrefab, Vector2.zero, Quaternion.identity)
					.GetComponent<Level> ();

			// The first level created is the top one. With HEIGHT_HALF 5, sprite_height 2 and
			// levelAmt 4, the y values for i = 4..1 are 3.5, 1.5, -0.5 and -2.5.
			pos.Set (0, CameraController.instance.HEIGHT_HALF - Constants.TOP_OFFSET
				- (level.sprite_height * (levelAmt - i) + level.sprite_height / 2)); 
			level.SetPosition (pos);
			// Init reads position, so it must follow SetPosition.
			level.Init ();
			level.SetSprite (levelSprites [spriteIndex]);

			spriteIndex++;
			levels.Add (level);
			level.name = "level" + i;
		}

		// After the reverse, index 0 is the lowest level and higher indices go upward, so "upper"
		// means +1.
		levels.Reverse ();
		currentLevelIndex = 0;
	}

    /// <summary>
    /// Changes levels to the next upper level.
    /// </summary>
    /// <returns>The level's up, if there are no more levels up returns the lowest one.</returns>
	public Level GetLevelUpper(bool overrideCurrentLevel = true)
	{
		int next = (currentLevelIndex + 1);

		if (next >= levels.Count) {
			next = 0;
		}
		// Passing false only peeks at the neighbour and leaves currentLevelIndex unchanged.
		if (overrideCurrentLevel) {
			currentLevelIndex = next;
		}

		return levels [next];
	}

    /// <summary>
    /// Changes levels to the next lower level.
    /// </summary>
    /// <returns>The level's down, if there are no more levels down returns the highest one.</returns>
    public Level GetLevelLower(bool overrideCurrentLevel = true)
	{
		int before = (currentLevelIndex - 1);

		if (before < 0) {
			before = levels.Count - 1;
		}
		if (overrideCurrentLevel) {
			currentLevelIndex = before;
		}

		return levels [before];
	}

	public void Reset()
	{
		currentLevelIndex = 0;

		for (int i = 0; i < levels.Count; i++) 
		{
			levels[i].lastTrain = null;
			// InitLevel gave levelSprites[k] to the k-th level it made, and levels is that list
			// reversed.
			levels[i].SetSprite(levelSprites[levels.Count - 1 - i]);
		}
	}

	public Level[] GetLevels()
	{
		// This is a copy of the first levelAmt levels. levels must already hold that many.
		Level[] temp = new Level[levelAmt];
		for (int i = 0; i < levelAmt; i++) 
		{
			temp[i] = this.levels[i];
		}
		return temp;
	}
}
