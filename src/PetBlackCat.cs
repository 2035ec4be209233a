/*
 * Drives PetBlackCat's bone animation with its pet05 clips. The constructor sets the run clip
 * speed to 1.5, tints the mesh white and starts in stand; every play method stops, then
 * cross-fades.
 */
using UnityEngine;

public class PetBlackCat : PetInterface {
	
	private SmoothMoves.BoneAnimation boneAnim;
	
	public PetBlackCat(SmoothMoves.BoneAnimation s)
	{
		boneAnim = s;
		
		boneAnim["pet05 run"].speed = 1.5f;
		boneAnim.SetMeshColor(Color.white);
		playSp();
	}
	
	public void playIdle()
	{
		boneAnim.Stop();
		boneAnim.CrossFade("pet05 stand");
	}
	
	public void playRun()
	{
		boneAnim.Stop();
		boneAnim.CrossFade("pet05 run");
	}
	
	public void playSp()
	{
		boneAnim.Stop();
		boneAnim.CrossFade("pet05 stand");
	}
	
	public void playCustom(string name)
	{
		if(name.Equals(string.Empty)) return;
		boneAnim.Stop();
		boneAnim.CrossFade(name);
	}
}
