/*
 * Three PetInterface implementations play SmoothMoves bone animations for the cat, fox and robot
 * pets, each with its own clip names. Every constructor sets the run clip speed to 1.5 and the
 * mesh colour to white, and PetFox also starts in its stand pose. Each play method stops the
 * current clip before cross-fading to the next, and playSp reuses the stand clip.
 */
using System;
using UnityEngine;

public class PetCat : PetInterface {

	SmoothMoves.BoneAnimation boneAnim;
	public PetCat (SmoothMoves.BoneAnimation s) {
		boneAnim = s;
		boneAnim["pet03 run"].speed = 1.5f;
		boneAnim.SetMeshColor(Color.white);
	}

	public void playIdle() {
		boneAnim.Stop();
		boneAnim.CrossFade("pet03 stand");
	}

	public void playRun() {
		boneAnim.Stop();
		boneAnim.CrossFade("pet03 run");
	}

	public void playSp() {
		boneAnim.Stop();
		boneAnim.CrossFade("pet03 stand");
	}

	/// <summary>
	/// An empty name is ignored, so the current animation keeps playing.
	/// </summary>
	public void playCustom(string name) {
		if(name.Equals(string.Empty)) {
			return;
		}

		boneAnim.Stop();
		boneAnim.CrossFade(name);
	}
}

public class PetFox : PetInterface {

	SmoothMoves.BoneAnimation boneAnim;
	public PetFox (SmoothMoves.BoneAnimation s) {
		boneAnim = s;
		boneAnim["pet04 run"].speed = 1.5f;
		boneAnim.SetMeshColor(Color.white); 

		playSp();
	}
	
	public void playIdle() {
		boneAnim.Stop();
		boneAnim.CrossFade("pet04 stand");
	}	
	
	public void playRun() {
		boneAnim.Stop();
		boneAnim.CrossFade("pet04 run");
	}
	
	public void playSp() {
		boneAnim.Stop();
		boneAnim.CrossFade("pet04 stand");
	}

	public void playCustom(string name) {
		if(name.Equals(string.Empty)) {
			return;
		}

		boneAnim.Stop();
		boneAnim.CrossFade(name);
	}
}

public class PetRobot : PetInterface {
	
	SmoothMoves.BoneAnimation boneAnim;
	public PetRobot (SmoothMoves.BoneAnimation s) {
		boneAnim = s;
		boneAnim["pet02_run"].speed = 1.5f;
		boneAnim.SetMeshColor(Color.white); 
	}

	public void playIdle() {
		boneAnim.Stop();
		boneAnim.CrossFade("pet02_stand");
	}	
	
	public void playRun() {
		boneAnim.Stop();
		boneAnim.CrossFade("pet02_run");
	}
	
	public void playSp() {
		boneAnim.Stop();
		boneAnim.CrossFade("pet02_stand");
	}

	public void playCustom(string name) {
		if(name.Equals(string.Empty)) {
			return;
		}

		boneAnim.Stop();
		boneAnim.CrossFade(name);
	}
}
