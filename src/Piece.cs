using UnityEngine;

public class Piece : MonoBehaviour 
{
	protected Puzzle puzzle;
	
	void Awake()
	{
		Transform puzzleTransform = transform.parent;
		puzzle = puzzleTransform.GetComponent<Puzzle>();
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
