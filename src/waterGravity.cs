using UnityEngine;

public class waterGravity : MonoBehaviour
{
	private int playerLayer;
	public Rigidbody player;	
	
	private bool inWater;
	void Awake()
	{
		playerLayer = LayerMask.NameToLayer("Player");
		// NameToLayer returns -1 when the layer is missing.
		if(playerLayer < 0)
			Debug.LogWarning("The Player layer was not found in your project!");
	}
	void Start(){
		player.angularVelocity = new Vector3(2, 2, 0);
		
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
		}
	}
	void Update(){
		// Drag is only raised here, never restored on exit, so the player keeps water drag after
		// leaving.
		if(inWater){
			player.drag = 10;
			player.angularDrag = 1.5f;
		}

	}
}
