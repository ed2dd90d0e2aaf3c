/*
 * Like Puzzle1, but column x=0 is shifted so Empty starts at (0,2). Clicking pieces 6 then 3 moves
 * them toward larger y and yields Puzzle1's start layout.
 */
using UnityEngine;

public class Puzzle2 : Puzzle 
{
	void Awake()
	{
		pieces[9].GetComponent<MeshRenderer>().enabled = false;
		pieces[9].GetComponent<BoxCollider>().enabled = false;
		
		pieceSlots = new GameObject[3, 3];
		pieceSlots[0, 2] = Empty;
		pieceSlots[1, 0] = pieces[0];
		pieceSlots[2, 0] = pieces[2];
		pieceSlots[0, 0] = pieces[3];
		pieceSlots[1, 1] = pieces[1];
		pieceSlots[2, 1] = pieces[4];
		pieceSlots[0, 1] = pieces[6];
		pieceSlots[1, 2] = pieces[7];
		pieceSlots[2, 2] = pieces[5];
	}
}
