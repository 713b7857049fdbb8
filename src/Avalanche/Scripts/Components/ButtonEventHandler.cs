using System;
using UnityEngine;

public delegate void BtnEventHandle(object sender, EventArgs e);

/// <summary>
/// Sits on an NGUI button and turns its OnClick message into the onTouchUpInside event the menus listen to.
/// </summary>
public class ButtonEventHandler : MonoBehaviour
{
	public event BtnEventHandle onTouchUpInside;
	
	private void OnClick()
	{
		if (onTouchUpInside != null)
		{
			onTouchUpInside(this, EventArgs.Empty);
		}
	}
}
