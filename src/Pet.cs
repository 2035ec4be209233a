/*
 * Drives a pet's SmoothMoves bone animation. The constructor tints the mesh white, and each play
 * method stops the current clip before cross-fading, with idle and the Sp state both using Stand.
 */
using UnityEngine;

public class Pet : PetInterface {
	
	private SmoothMoves.BoneAnimation boneAnim;
	
	public Pet(SmoothMoves.BoneAnimation _petBoneAnimation)
	{
		boneAnim = _petBoneAnimation;
		boneAnim.SetMeshColor(Color.white);
	}
	public void playIdle()
	{
		boneAnim.Stop();
		boneAnim.CrossFade("Stand");
	}
	public void playRun()
	{
		boneAnim.Stop();
		boneAnim.CrossFade("Run");
	}
	
	public void playSp()
	{
		boneAnim.Stop();
		boneAnim.CrossFade("Stand");
	}
	
	public void playCustom(string name)
	{
		if(name.Equals(string.Empty)) return;
		boneAnim.Stop();
		boneAnim.CrossFade(name);
	}
}
