using UnityEngine;

public class waterGravity : MonoBehaviour
{
	private int playerLayer;
	public Rigidbody player;	
	
	private bool inWater;
	private float drag, angularDrag;
	void Awake()
	{
		playerLayer = LayerMask.NameToLayer("Player");
		// NameToLayer returns -1 when the layer is missing.
		if(playerLayer < 0)
			Debug.LogWarning("The Player layer was not found in your project!");
	}
	void Start(){
		player.angularVelocity = new Vector3(2, 2, 0);
		drag = player.drag;
		angularDrag = player.angularDrag;
		
	}
	void OnTriggerEnter(Collider obj)
	{
		//Is the object entering us the player?
		if(obj.gameObject.layer == playerLayer){
			inWater = true;
		}
	}
	
	void OnTriggerExit(Collider obj)
	{
		//Is the object leaving us the player?
		if(obj.gameObject.layer == playerLayer){
			inWater = false;
			player.drag = drag;
			player.angularDrag = angularDrag;
		}
	}
	void Update(){
		// Drag is raised here while in water; OnTriggerExit restores the drag saved at Start.
		if(inWater){
			player.drag = 10;
			player.angularDrag = 1.5f;
		}

	}
}
