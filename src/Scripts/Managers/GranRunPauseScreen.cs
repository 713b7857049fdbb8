/*
 * Serializable references to the pause screen's back panel, score title and four stat labels; it
 * holds no logic.
 */
using System;
using UnityEngine;

[Serializable]
public class GranRunPauseScreen
{
	public GUITextureControl	ControlBackPanel			= null;
	public GUITextureControl	ControlScoreTitle			= null;

	public GUILabelControl		LabelScoreText				= null;
	public GUILabelControl		LabelDistanceText			= null;
	public GUILabelControl		LabelCoinsText				= null;
	public GUILabelControl		LabelMultiplierText			= null;
}
