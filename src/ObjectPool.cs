using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps trains, train cars and coins for reuse; a pooled object is off while it waits.
/// </summary>
public class ObjectPool : MonoBehaviour {

	public static ObjectPool instance;

	public int pooledAmount = 5;

	public List<GameObject> TrainPool { get; private set; }
	public List<GameObject> TrainBodyPool { get; private set; }
	public List<GameObject> CoinPool { get; private set; }

	/// <summary>
	/// The prefab each pool copies when all of its objects are in use.
	/// </summary>
	Dictionary<List<GameObject>, GameObject> prefabs = new Dictionary<List<GameObject>, GameObject> ();

	void Awake() {
		instance = this;
		TrainPool = Fill ("Prefabs/train");
		TrainBodyPool = Fill ("Prefabs/trainBody");
		CoinPool = Fill ("Prefabs/coin");
	}

	List<GameObject> Fill(string path) {
		List<GameObject> pool = new List<GameObject> ();
		prefabs [pool] = Resources.Load<GameObject> (path);
		for (int i = 0; i < pooledAmount; i++) {
			AddCopy (pool);
		}
		return pool;
	}

	GameObject AddCopy(List<GameObject> pool) {
		GameObject obj = Instantiate (prefabs [pool], Vector2.zero, Quaternion.identity);
		obj.SetActive (false);
		pool.Add (obj);
		return obj;
	}

	/// <summary>
	/// Hands out a waiting object turned on, adding a new copy when all are in use.
	/// </summary>
	public static GameObject GetPooledObj(List<GameObject> pool) {
		foreach (GameObject obj in pool) {
			if (!obj.activeSelf) {
				obj.SetActive (true);
				return obj;
			}
		}
		GameObject copy = instance.AddCopy (pool);
		copy.SetActive (true);
		return copy;
	}

	/// <summary>
	/// Turns every pooled object off; train cars leave their trains.
	/// </summary>
	public void Reset() {
		foreach (List<GameObject> pool in prefabs.Keys) {
			foreach (GameObject obj in pool) {
				obj.SetActive (false);
				obj.transform.parent = null;
			}
		}
	}
}
