/*
 * Runs a 3x3 sliding puzzle. A Piece click calls Click, which finds the piece in pieceSlots and
 * checks its four neighbours for the Empty cell. Move then swaps the piece's world position with
 * Empty's and updates the grid, and CheckSlideWinState compares the grid with the solved order.
 * Subclasses must fill pieceSlots in their Awake before any click arrives. A trigger also zooms
 * the main orthographic camera in while the Player is inside and back out when it leaves, driven
 * by status in Update.
 */
using UnityEngine;

public class Puzzle : MonoBehaviour
{
	public GameObject Character;
	public AudioClip audioPuerta;
	public AudioClip sonidoFondo;
	
	/// <summary>
	/// Indexed [x, y] over 0..2 each. It stays null until a subclass Awake fills it, and Move keeps
	/// exactly one cell equal to Empty.
	/// </summary>
	protected GameObject[,] pieceSlots;
	/// <summary>
	/// Indices 0..7 give the solved order, row by row (x first, then y); index 9 is hidden at start
	/// and revealed by Win.
	/// </summary>
	public GameObject[] pieces;
	public GameObject Empty;
	public GameObject Door;
	public float originalCameraSize;
	public float targetCameraSize = 1.6f;
	public float zoomTimeCounter;
	public float zoomTimeTotal = 1f;
	
	/// <summary>
	/// 0 is idle, 1 is zooming in and 2 is zooming out. The triggers set it, and Update returns it
	/// to 0 after zoomTimeTotal seconds.
	/// </summary>
	public int status;
	
	void Start()
	{
		// Captured once, so zooming out returns the camera to its size at startup.
		originalCameraSize = Camera.main.orthographicSize;
	}

	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			status = 1;
			Camera.main.GetComponent<CameraFollowChar>().target = transform;
		}
	}
	
	void OnTriggerExit (Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			Camera.main.GetComponent<CameraFollowChar>().target = Character.transform;
			status = 2;
		}
	}
	
	void Update()
	{
		if (status == 1)
		{
			zoomTimeCounter += Time.deltaTime;
			// Lerp clamps t to [0,1]. With zoomTimeTotal 1 and the counter at 0.5, the size sits
			// halfway; the frame that overshoots lands exactly on targetCameraSize.
			Camera.main.orthographicSize =  Mathf.Lerp(originalCameraSize, targetCameraSize, zoomTimeCounter/zoomTimeTotal);
			
			if (zoomTimeCounter >= zoomTimeTotal)
			{
				zoomTimeCounter = 0;
				status = 0;
			}
		}
		else if (status == 2)
		{
			zoomTimeCounter += Time.deltaTime;
			// Same timing as the zoom-in, with the endpoints reversed, so the size goes back to
			// originalCameraSize.
			Camera.main.orthographicSize =  Mathf.Lerp(targetCameraSize, originalCameraSize, zoomTimeCounter/zoomTimeTotal);

			if (zoomTimeCounter >= zoomTimeTotal)
			{
				zoomTimeCounter = 0;
				status = 0;
			}
		}
	}
	
	/// <summary>
	/// Scans the grid row by row for the clicked object, then tries the left, right, y-1 and y+1
	/// neighbours in turn. It moves into the first one holding Empty, so a piece that is not next
	/// to Empty does nothing.
	/// </summary>
	public void Click(GameObject clickedPiece)
	{
		//Poner posiciones a -1 por defecto
		int clickedObjectX = -1;
		int clickedObjectY = -1;
		int x, y;
		bool hayPiezaClick = false;
		
		//Buscar posiciones ( x e y) de la pieza que se ha clicado
		for (y = 0 ; y < 3 ; y++)
		{
			for(x = 0 ; x < 3 ; x++)
			{
				if (pieceSlots[x, y] == clickedPiece)
				{
					clickedObjectY = y;
					clickedObjectX = x;
					
					hayPiezaClick = true;
					// Break only leaves the inner x loop; the flag stops the outer y loop.
					break;
				}
			}
			if (hayPiezaClick)
			{
				break;
			}
		}
		
		Debug.Log("Clicked " + clickedObjectX + "," + clickedObjectY + ": " + clickedPiece.name);
		
		//Comprobar si LA PIEZA A CLICAR ESTA ALADO DE LA PIEZA VACIA
		// Si Hay pieza a la izquierda y esta esta vacia
		int targetPiecePositionX = clickedObjectX - 1;
		int targetPiecePositionY = clickedObjectY;
		// && short-circuits, so the bounds test runs before the array is indexed.
		if (targetPiecePositionX >= 0 && (pieceSlots[targetPiecePositionX, targetPiecePositionY] == Empty) )
		{
			Move(clickedPiece, clickedObjectX, clickedObjectY, targetPiecePositionX, targetPiecePositionY);
			return;
		}
		
		targetPiecePositionX = clickedObjectX + 1;
		targetPiecePositionY = clickedObjectY;
		if (targetPiecePositionX <= 2 && (pieceSlots[targetPiecePositionX, targetPiecePositionY] == Empty))
		{
			Move(clickedPiece, clickedObjectX, clickedObjectY, targetPiecePositionX, targetPiecePositionY);
			return;
		}
		
		targetPiecePositionX = clickedObjectX;
		targetPiecePositionY = clickedObjectY - 1;
		if (targetPiecePositionY >= 0 && (pieceSlots[targetPiecePositionX, targetPiecePositionY] == Empty))
		{
			Move(clickedPiece, clickedObjectX, clickedObjectY, targetPiecePositionX, targetPiecePositionY);
			return;
		}
		
		
		targetPiecePositionX = clickedObjectX;
		targetPiecePositionY = clickedObjectY + 1;
		if (targetPiecePositionY <= 2 && (pieceSlots[targetPiecePositionX, targetPiecePositionY] == Empty))
		{
			Move(clickedPiece, clickedObjectX, clickedObjectY, targetPiecePositionX, targetPiecePositionY);
			return;
		}
		
	}
	
	/// <summary>
	/// Example: a piece at (1,0) with Empty at (0,0). Empty takes the piece's position and slot
	/// (1,0), the piece takes the old Empty position and slot (0,0).
	/// </summary>
	public void Move(GameObject movedPiece, int pieceX, int pieceY, int emptyX, int emptyY)
	{
		Debug.Log("Moved to: " + emptyX + "," + emptyY);
		
		// Holds Empty's old position, because Empty's transform is overwritten before the piece
		// moves.
		Vector3 pivote = Empty.transform.position;
		Empty.transform.position = movedPiece.transform.position;
		pieceSlots[pieceX, pieceY] = Empty;
		movedPiece.transform.position = pivote;
		
		pieceSlots[emptyX, emptyY] = movedPiece;
		
		CheckSlideWinState();
	}
	
	/// <summary>
	/// Returns at the first of eight cells that differs from pieces[0..7]. The ninth cell, (2,2),
	/// must then hold Empty by elimination.
	/// </summary>
	public void CheckSlideWinState()
	{
		if (pieceSlots[0, 0] != pieces[0])
		{
			return;
		}
		
		if (pieceSlots[1, 0] != pieces[1])
		{
			return;
		}
		
		if (pieceSlots[2, 0] != pieces[2])
		{
			return;
		}
		
		if (pieceSlots[0, 1] != pieces[3])
		{
			return;
		}
		
		if (pieceSlots[1, 1] != pieces[4])
		{
			return;
		}
		
		if (pieceSlots[2, 1] != pieces[5])
		{
			return;
		}
		
		if (pieceSlots[0, 2] != pieces[6])
		{
			return;
		}
		
		if (pieceSlots[1, 2] != pieces[7])
		{
			return;
		}
		
		Win();
	}
	
	private void Win()
	{
		// Only the renderer is turned back on; the collider that the subclasses disabled stays
		// off.
		pieces[9].GetComponent<MeshRenderer>().enabled = true;
		Destroy(Door);
		Destroy(Empty);
		audio.PlayOneShot(audioPuerta);
		// The background music source is taken from Character's first child and switched to
		// sonidoFondo.
		AudioSource background = Character.transform.GetChild(0).gameObject.GetComponent<AudioSource>();
		background.clip = sonidoFondo;
		background.Play ();
	}
}
