/*
 * Passes each mouse release on this piece to the Puzzle component on its parent transform, which
 * decides whether the piece slides.
 */
using UnityEngine;

public class Piece : MonoBehaviour 
{
	protected Puzzle puzzle;
	
	void Awake()
	{
		puzzle = transform.parent.GetComponent<Puzzle>();
	}
	
	public void OnMouseUp()
	{
		puzzle.Click(gameObject);
	}
	
	void Start () 
	{
	}
	
	void Update () 
	{
	}
}
