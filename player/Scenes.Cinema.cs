// The cinematic scenes and Burned. A cinematic holds the cinema scripts, a cast of one, and placeholder acts: a line of text, then
// the final act that loads the scene that follows in the game's flow.
using System;
using UnityEngine;

public static partial class Scenes
{
	static void Cinematic(string nextAct)
	{
		Obj("Main Camera", typeof(CinemaCameraScript)).GetComponent<Camera>();
		GameObject actor = Obj("Actor", typeof(ActorScript), typeof(WalkForeverScript));
		Obj("Shadow", typeof(StickToScript)).GetComponent<StickToScript>().Stick = actor;
		Obj("Director", typeof(DirectorScript)).GetComponent<DirectorScript>().myScene = 1;
		Obj("Keep Spot", typeof(SpawnProperKeepScript));
		Obj("Narrator", typeof(AutoTextScript)).GetComponent<AutoTextScript>().PubText = "...";
		CinemaScript cinema = Obj("Cinema", typeof(CinemaScript)).GetComponent<CinemaScript>();
		for (int i = 0; i < cinema.PubCinema.Length; i++) cinema.PubCinema[i] = new DirectorClass();
		cinema.PubCinema[1].textPrompt = true;
		cinema.PubCinema[1].Message = "(" + PlayerLoop.scene + ": the cinematic's text.)";
		cinema.PubCinema[2].finalAct = true;
		cinema.PubCinema[2].NextAct = nextAct;
		cinema.PubEndScene = 2;
		cinema.PubCast = new GameObject[50];
		cinema.PubCast[0] = actor;
	}

	static void Burned()
	{
		Obj("Game Over", typeof(GameOverScript));
		Obj("Scroll", typeof(ScrollDownScript)).transform.position = new Vector3(0, 10, 0);
	}
}
