using System;
using System.IO;
using UnityEngine;
using Xunit;

public class GameTests
{
	static string Play(string puzzleClass, params string[] lines)
	{
		Room.Build(puzzleClass);
		foreach (var line in lines)
			Room.Step(line);
		return Room.Screen();
	}

	[Fact]
	public void ClickSlidesOnlyATileNextToTheEmptySlot()
	{
		Assert.Contains("grid 0 _ 2|3 1 4|6 7 5", Play("Puzzle1", "click 0"));
		Assert.Contains("grid _ 0 2|3 1 4|6 7 5", Play("Puzzle1", "click 0", "click 0"));
		Assert.Contains("grid 3 0 2|_ 1 4|6 7 5", Play("Puzzle1", "click 3"));
		Assert.Contains("grid _ 0 2|3 1 4|6 7 5", Play("Puzzle1", "click 3", "click 3"));
		Assert.Contains("grid _ 0 2|3 1 4|6 7 5", Play("Puzzle1", "click 5", "click 8", "click 9"));
	}

	[Fact]
	public void SolvingShowsTheLastTileOpensTheDoorAndPlaysTheMusic()
	{
		var sounds = new StringWriter();
		Console.SetOut(sounds);
		var screen = Play("Puzzle1", "click 0", "click 1", "click 4", "click 5");
		Assert.Contains("grid 0 1 2|3 4 5|6 7 9", screen);
		Assert.Contains("door gone; music sonidoFondo playing", screen);
		Assert.Contains("Sound: audioPuerta", sounds.ToString());
	}

	[Theory]
	[InlineData("Puzzle1", "_ 0 2|3 1 4|6 7 5")]
	[InlineData("Puzzle2", "3 0 2|6 1 4|_ 7 5")]
	[InlineData("Puzzle3", "3 0 2|6 1 5|_ 4 7")]
	[InlineData("Puzzle4", "0 4 1|6 3 2|7 5 _")]
	[InlineData("PuzzleWin", "0 1 2|3 4 5|6 7 _")]
	public void EachPuzzleStartsFromItsLayout(string puzzleClass, string grid)
	{
		Assert.Contains("grid " + grid + ";", Play(puzzleClass));
	}

	[Fact]
	public void CameraZoomsOnThePuzzleAndBackToTheCharacter()
	{
		Play("Puzzle1");
		var rock = new GameObject("Rock").AddComponent<Collider>();
		Room.puzzleObject.SendMessage("OnTriggerEnter", rock);
		Room.Step("");
		Assert.Contains("camera 0,0 size 5;", Room.Screen());
		Assert.Contains("camera 10,0 size 2.45;", Play("Puzzle1", "enter", "", ""));
		Room.Step("");
		Assert.Contains("camera 10,0 size 1.6;", Room.Screen());
		Assert.Contains("camera 0,0 size 5;", Play("Puzzle1", "enter", "", "", "", "exit", "", "", ""));
	}

	[Fact]
	public void KeysTurnTheCharacterLeftAndRight()
	{
		Assert.Contains("facing 180;", Play("Puzzle1", "key D"));
		Room.Step("key D");
		Assert.Contains("facing 180;", Room.Screen());
		Room.Step("key A");
		Assert.Contains("facing 0;", Room.Screen());
		Room.Step("key RightArrow");
		Assert.Contains("facing 180;", Room.Screen());
		Room.Step("key LeftArrow");
		Assert.Contains("facing 0;", Room.Screen());
	}

	[Fact]
	public void AnimationFollowsWalkingAndJumping()
	{
		Assert.Contains("anim 1;", Play("Puzzle1", "key A"));
		Assert.Contains("anim 1;", Play("Puzzle1", "key D"));
		Assert.Contains("anim 1;", Play("Puzzle1", "key RightArrow"));
		Assert.Contains("anim 2;", Play("Puzzle1", "key A", "jump"));
		Assert.Contains("anim 0;", Play("Puzzle1", "jump", "land"));
	}
}
