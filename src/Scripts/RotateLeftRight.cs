using UnityEngine;

public class RotateLeftRight : MonoBehaviour {

	/// <summary>
	/// True once turned by D. Each key turns only from the opposite facing, so repeated presses
	/// don't spin.
	/// </summary>
	private bool rotacion;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.A) || Input.GetKeyDown(KeyCode.LeftArrow))
		{
			if (rotacion)
			{
				transform.Rotate(0f, 180f, 0f);
				rotacion = false;
			}
		}
		
		if (Input.GetKeyDown(KeyCode.D) || Input.GetKeyDown(KeyCode.RightArrow))
		{
			if (!rotacion)
			{
				transform.Rotate(0f, -180f, 0f);
				rotacion = true;
			}
		}
	}
}
