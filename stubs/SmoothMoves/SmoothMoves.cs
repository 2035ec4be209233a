// Stand-in for the SmoothMoves bone-animation plug-in: animations keep the clip that plays and its speed; nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

namespace SmoothMoves
{
	public class BoneAnimation : MonoBehaviour
	{
		public Transform[] mBoneTransforms = new Transform[0];
		internal string clipName;
		internal bool isPlaying;
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		float clipTime;

		public AnimationState this[string name]
		{
			get
			{
				AnimationState state;
				if (!states.TryGetValue(name, out state)) { state = new AnimationState(name); states[name] = state; }
				return state;
			}
		}

		public void Play(string animation)
		{
			clipName = animation;
			isPlaying = true;
			clipTime = 0;
		}

		public void CrossFade(string animation) { Play(animation); }

		public void Stop() { isPlaying = false; }

		/// <summary>
		/// These three do nothing here; in SmoothMoves they tint the mesh and swap or restore its
		/// textures.
		/// </summary>
		public void SetMeshColor(Color color) { }

		public void SwapTexture(string originalAtlasName, string originalTextureName, string newAtlasName, string newTextureName) { }

		public void RestoreTextures() { }

		void Update()
		{
			if (!isPlaying) return;
			clipTime += Time.deltaTime * this[clipName].speed;
			if (clipTime >= this[clipName].length) isPlaying = false;
		}
	}

	public class BoneAnimationData : Object { }
}
