/*
 * Each frame, sets the Animator integer AnimStatus to 0 when idle, 1 while a left or right key is
 * held, and 2 while isJumping. OnJump and OnLand toggle isJumping, and the jump test comes last,
 * so it overrides walking.
 */
using UnityEngine;

public class animationControl : MonoBehaviour {

	private Animator miAnimator;
	private int  estado;
	private bool  isJumping;
	private Vector3 posOrigen;
	
	void Start () {
		
		miAnimator = GetComponent<Animator>();
		isJumping = false;
	}
	
	void OnJump() 
	{
		isJumping = true;
	}
	
	void OnLand()
	{
		isJumping = false;
	}
	
	// Update is called once per frame
	void Update () {
		
		// Reset every frame, so releasing the keys returns the value to idle.
		estado = 0;
		
		if (Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.LeftArrow) || Input.GetKey(KeyCode.RightArrow))
		{
			estado = 1;
		}
		
		if (isJumping)
		{
			estado = 2;	
		}
		
		miAnimator.SetInteger("AnimStatus", estado);
	}
}
