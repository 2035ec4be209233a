// Stand-in for the 2D Toolkit (tk2d) plug-in: sprites and animated sprites keep their sprite id, colour, scale and clip; nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class tk2dBaseSprite : MonoBehaviour
{
	public Color color = Color.white;
	public Vector3 scale = Vector3.one;
	public int spriteId;
	// The sprite names this sprite's collection knows, in id order (no art: filled as names are asked for).
	internal List<string> spriteNames = new List<string>();

	public int GetSpriteIdByName(string name)
	{
		int id = spriteNames.IndexOf(name);
		if (id < 0) { spriteNames.Add(name); id = spriteNames.Count - 1; }
		return id;
	}
}

public class tk2dSprite : tk2dBaseSprite { }

public class tk2dAnimatedSprite : tk2dSprite
{
	// A clip that no art gives a length plays for this long.
	internal const float CLIP_TIME = 0.5f;
	internal string clipName;
	internal bool isPlaying;
	float clipTime;

	public void Play() { Play(clipName); }

	public void Play(string name)
	{
		clipName = name;
		isPlaying = true;
		clipTime = 0;
	}

	public void Stop() { isPlaying = false; }

	void Update()
	{
		if (!isPlaying) return;
		clipTime += Time.deltaTime;
		if (clipTime >= CLIP_TIME) isPlaying = false;
	}
}

public class tk2dSpriteAnimator : MonoBehaviour
{
	internal string clipName;
	internal bool isPlaying;
	float clipTime;

	public void Play(string name)
	{
		clipName = name;
		isPlaying = true;
		clipTime = 0;
	}

	void Update()
	{
		if (!isPlaying) return;
		clipTime += Time.deltaTime;
		if (clipTime >= tk2dAnimatedSprite.CLIP_TIME) isPlaying = false;
	}
}

public class tk2dTextMesh : MonoBehaviour
{
	public string text = "";
	public Color color = Color.white;

	// Builds the mesh from text; nothing is drawn here.
	public void Commit() { }
}
