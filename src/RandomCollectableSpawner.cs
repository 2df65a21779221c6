using UnityEngine;
using System.Collections.Generic;

public class RandomCollectableSpawner : MonoBehaviour {

	public static RandomCollectableSpawner Instance;

	// The spawn points that hold a collectable.
	public List<Transform> activeSpawns = new List<Transform>();

	void Awake(){
		Instance = this;
	}
}
