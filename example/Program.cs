// Does Unity's part for the scripts: the room a scene would hold, the frames, and the player's input.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

Room.Build(args.Length > 0 ? args[0] : "Puzzle1");
Console.WriteLine(Room.Screen());
for (string line; (line = Console.ReadLine()) != null;)
	Room.Step(line);

public static class Room
{
	public static GameObject character, puzzleObject, door;
	public static Puzzle puzzle;

	public static void Build(string puzzleClass)
	{
		Scene.objects.Clear();
		character = new GameObject("Character") { tag = "Player" };
		var camera = new GameObject("Main Camera") { tag = "MainCamera" };
		camera.transform.position = new Vector3(0, 0, -10);
		camera.AddComponent<Camera>().orthographicSize = 5;
		camera.AddComponent<CameraFollowChar>().target = character.transform;
		character.AddComponent<RotateLeftRight>();
		character.AddComponent<animationControl>();
		character.AddComponent<Animator>();
		character.AddComponent<Collider>();
		var music = new GameObject("Music");
		music.transform.parent = character.transform;
		music.AddComponent<AudioSource>();

		puzzleObject = new GameObject(puzzleClass);
		puzzleObject.transform.position = new Vector3(10, 0, 0);
		puzzle = (Puzzle)puzzleObject.AddComponent(typeof(Puzzle).Assembly.GetType(puzzleClass));
		puzzleObject.AddComponent<AudioSource>();
		puzzleObject.AddComponent<BoxCollider>();
		puzzle.Character = character;
		puzzle.Door = door = new GameObject("Door");
		puzzle.audioPuerta = new AudioClip { name = "audioPuerta" };
		puzzle.sonidoFondo = new AudioClip { name = "sonidoFondo" };
		puzzle.pieces = new GameObject[10];
		for (int i = 0; i < 10; i++)
		{
			var piece = puzzle.pieces[i] = new GameObject(i == 8 ? "Empty" : "Piece " + i);
			piece.transform.parent = puzzleObject.transform;
			piece.AddComponent<Piece>();
			piece.AddComponent<BoxCollider>();
			if (i != 8)
				piece.AddComponent<MeshRenderer>();
		}
		puzzle.Empty = puzzle.pieces[8];

		Scene.Load();
		var slots = (GameObject[,])typeof(Puzzle).GetField("pieceSlots", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(puzzle);
		for (int x = 0; x < 3; x++)
			for (int y = 0; y < 3; y++)
				slots[x, y].transform.position = new Vector3(10 + x, -y, 0);
		puzzle.pieces[9].transform.position = new Vector3(12, -2, 0);
	}

	public static void Step(string line)
	{
		var words = line.Split(' ');
		switch (words[0])
		{
			case "click":
				var piece = puzzle.pieces[int.Parse(words[1])];
				if (piece.GetComponent<BoxCollider>().enabled)
					piece.SendMessage("OnMouseUp");
				break;
			case "enter":
				puzzleObject.SendMessage("OnTriggerEnter", character.GetComponent<Collider>());
				break;
			case "exit":
				puzzleObject.SendMessage("OnTriggerExit", character.GetComponent<Collider>());
				break;
			case "key":
				Input.Hold(Enum.Parse<KeyCode>(words[1]));
				break;
			case "jump":
				character.SendMessage("OnJump");
				break;
			case "land":
				character.SendMessage("OnLand");
				break;
		}
		Scene.Frame(0.25f);
		Console.WriteLine(Screen());
	}

	public static string Screen()
	{
		var grid = new string[3, 3];
		for (int i = 0; i < 10; i++)
		{
			var renderer = puzzle.pieces[i].GetComponent<MeshRenderer>();
			var position = puzzle.pieces[i].transform.position;
			if (renderer != null && renderer.enabled)
				grid[(int)Math.Round(-position.y), (int)Math.Round(position.x - 10)] = i.ToString();
		}
		var rows = Enumerable.Range(0, 3).Select(y => string.Join(" ", Enumerable.Range(0, 3).Select(x => grid[y, x] ?? "_")));
		var camera = Camera.main;
		var music = character.transform.GetChild(0).gameObject.GetComponent<AudioSource>();
		return $"grid {string.Join("|", rows)}; camera {camera.transform.position.x},{camera.transform.position.y} size {camera.orthographicSize:0.##}; "
			+ $"facing {character.transform.eulerAngles.y}; anim {character.GetComponent<Animator>().GetInteger("AnimStatus")}; "
			+ $"door {(Scene.objects.Contains(door) ? "stands" : "gone")}; music {music.clip?.name ?? "none"} {(music.isPlaying ? "playing" : "stopped")}";
	}
}
