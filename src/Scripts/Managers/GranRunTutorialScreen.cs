/*
 * Serializable tutorial overlay data: six gesture hints, each a control paired with a texture,
 * four arrow controls with their own textures, and a shared alpha value. It holds no logic.
 */
using System;
using UnityEngine;

[Serializable]
public class GranRunTutorialScreen
{
	public GUITextureControl ControlChavBashTexture					= null;
	public GUITextureControl ControlJumpTexture						= null;
	public GUITextureControl ControlSlideTexture					= null;
	public GUITextureControl ControlCornerTexture					= null;
	public GUITextureControl ControlTiltTexture						= null;
	public GUITextureControl ControlMultiplierTexture				= null;
	public Texture2D ChavBashTex									= null;
	public Texture2D JumpTex										= null;
	public Texture2D SlideTex										= null;
	public Texture2D CornerTex										= null;
	public Texture2D TiltTex										= null;
	public Texture2D MultiplierTex									= null;

	public GUITextureControl ControlUpArrow							= null;
	public GUITextureControl ControlDownArrow						= null;
	public GUITextureControl ControlLeftArrow						= null;
	public GUITextureControl ControlRightArrow						= null;

	public Texture2D TexUpArrow										= null;
	public Texture2D TexDownArrow									= null;
	public Texture2D TexLeftArrow									= null;
	public Texture2D TexRightArrow									= null;

	/// <summary>
	/// Starts fully opaque at 1.0. It is a plain field here, so any fading is done by the code that
	/// reads it.
	/// </summary>
	public float TutorialAlpha										= 1.0f;
}
