/*
 * Moves a rigidbody from one of two input sets, chosen by the object's name. Each frame sets
 * falling to true, and OnCollisionStay sets it back to false while the body touches ground. Jumps
 * and full-strength steering only happen when falling is false.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour {
	
	public float keySensitivity = 7f;
	public float dx;
	public float dy;
	public float jump;
	
	private bool falling; //Wenn falling, kann nicht gesprungen werden.
	private int JumpStärke = 1200;
	private Rigidbody rb;
	bool getAxisDown;

	// Use this for initialization
	void Start () {
		rb = GetComponent<Rigidbody> ();
	}
	
	// Update is called once per frame
	void Update () {
		if (gameObject.name == "Player") {
			dx = Input.GetAxis("Player1Horizontal") * keySensitivity * Time.deltaTime;
			dy = Input.GetAxis("Player1Vertical") * keySensitivity * Time.deltaTime;
			// With keySensitivity 7, a full jump axis gives 7 * 0.04 * 1200 = 336 upward force.
			if (falling == false && getAxisDown == false) {
				jump = Input.GetAxis("Player1Jump") * keySensitivity * 0.04f;
				rb.AddForce(dx, jump*JumpStärke, dy);
				// The latch is set even with no jump input, but a released key clears it in the
				// same frame. A held key jumps once until it is released.
				getAxisDown = true;
			}
			if (Input.GetAxisRaw("Player1Jump") == 0) {
				getAxisDown = false;
			}
		}
		if (gameObject.name == "Player2") {
			dx = Input.GetAxis("Player2Horizontal") * keySensitivity * Time.deltaTime;
			dy = Input.GetAxis("Player2Vertical") * keySensitivity * Time.deltaTime;
			if (falling == false && getAxisDown == false) {
				jump = Input.GetAxis("Player2Jump") * keySensitivity * 0.04f;
				rb.AddForce(dx, jump*JumpStärke, dy);
				getAxisDown = true;
			}
			if (Input.GetAxisRaw("Player2Jump") == 0) {
				getAxisDown = false;
			}
		}
		
		
		
		
		// dx and dy already include deltaTime; the ground multiplier of 100 is halved to 50 in the
		// air.
		if (falling == false) 
			rb.AddForce(dx*100,0, dy*100);
		else rb.AddForce(dx*50,0, dy*50);
		
		
		// Falling is reset to true each frame, so grounded state lasts only while collisions keep
		// clearing it.
		falling = true;
		
		

	}//Update
	
	
	
	void OnCollisionStay (Collision collision)
	{
		// Touching walls, "Cube" or "Object(Clone)" does not count as ground, so the player cannot
		// jump off them.
		if (collision.collider.name == "Wall 1" || collision.collider.name == "Wall 2" || collision.collider.name == "Wall 3" || collision.collider.name == "Wall 4" || collision.collider.name == "Cube" || collision.collider.name == "Object(Clone)") {} 
		else falling = false;
	}
	
}//Class
