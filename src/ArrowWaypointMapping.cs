/*
 * Each frame ranks arrow waypoints and active collectable spawns by distance from the player
 * vehicle. The ranking goes into SortedLists keyed by distance, so the first entry is the nearest
 * and its value is the index into ArrowWaypoint or activeSpawns. Camp distances are measured from
 * the collectableManager's own position and are filled only while that list is empty. Waypoints
 * named "Waypoint_RO" count only in return mode, and the last two waypoints the vehicle came near
 * are left out of the ranking.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class ArrowWaypointMapping : MonoBehaviour {

	public static ArrowWaypointMapping Instance;

	public List<Transform> ArrowWaypoint = new List<Transform>();
	/// <summary>
	/// Keys are distances, so two entries at exactly the same distance keep only the first index
	/// added.
	/// </summary>
	public SortedList<float,int> WaypointInfo = new SortedList<float,int>();
	public SortedList<float,int> CollectableInfo = new SortedList<float,int>();
	public SortedList<float,int> ClosestCampInfo = new SortedList<float,int>();
	List<int> LastVisitedWaypoints = new List<int>();
	void Awake () {
		Instance = this;
	}
	
	void Update(){
		if(!collectableManager.Instance) return;

		// These are rebuilt from scratch each frame so entries for moved or removed targets don't
		// linger.
		WaypointInfo.Clear();
		CollectableInfo.Clear();
		
		if(ClosestCampInfo.Count <= 0){
			for(int i=0; i<ArrowWaypoint.Count; i++){
				float distance = Vector3.Distance(collectableManager.Instance.transform.position, ArrowWaypoint[i].position);
				SetClosestCampReturn(i, distance);
			}
		}

		for(int i=0; i<ArrowWaypoint.Count; i++){
			float distance = Vector3.Distance(collectableManager.Instance.playerVehicle.transform.position, ArrowWaypoint[i].position);
			SetClosestWaypoint(i, distance, ArrowWaypoint[i].name=="Waypoint_RO");
		}

		if(RandomCollectableSpawner.Instance.activeSpawns.Count > 0){
			for(int i=0; i<RandomCollectableSpawner.Instance.activeSpawns.Count; i++){
				float distance = Vector3.Distance(collectableManager.Instance.playerVehicle.transform.position, RandomCollectableSpawner.Instance.activeSpawns[i].position);
				SetClosestCollectable(i, distance);
			}
		}

	}

	void SetClosestWaypoint(int id, float distance, bool ReturnOnly){
		if(ReturnOnly && !collectableManager.Instance.ArrowReturnMode) return;

		// The visited check runs before this frame's marking below, so a waypoint first reached
		// this frame is still ranked now and is dropped from the next frame on.
		if(!HasRecentlyVisitedWaypoint(id) && !WaypointInfo.ContainsKey(distance))
			WaypointInfo.Add(distance, id);
		// Being within 50 units marks the waypoint as visited, once per visit. The list is cut back
		// to two entries, so only the latest visits are excluded from the arrow.
		if(distance < 50 && !ReturnOnly && (LastVisitedWaypoints.Count == 0 || LastVisitedWaypoints[0] != id)){
			LastVisitedWaypoints.Insert(0, id);
			if(LastVisitedWaypoints.Count >= 3)
				LastVisitedWaypoints.RemoveAt(2);
		}
	}

	void SetClosestCollectable(int id, float distance){
		if(!CollectableInfo.ContainsKey(distance))
			CollectableInfo.Add(distance, id);
	}
	void SetClosestCampReturn(int id, float distance){
		if(!ClosestCampInfo.ContainsKey(distance))
			ClosestCampInfo.Add(distance, id);
	}
	bool HasRecentlyVisitedWaypoint(int id){
		for(int i=0; i<LastVisitedWaypoints.Count; i++)
			if(LastVisitedWaypoints[i]==id) return true;

		return false;
	}
}
