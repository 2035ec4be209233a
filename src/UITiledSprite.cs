using UnityEngine;

/// <summary>
/// Tiled Sprites are increasingly used by UIs in order to be able to stretch them to fit any dimensions.
/// UITiledSprites work exactly the same way as sliced sprites do, but report the tiled sprite type.
/// </summary>

[ExecuteInEditMode]
public class UITiledSprite : UISlicedSprite
{
	/// <summary>
	/// Only the reported type differs, and drawing is inherited from the sliced sprite.
	/// </summary>
	public override Type type { get { return Type.Tiled; } }
}
