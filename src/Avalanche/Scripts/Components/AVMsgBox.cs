using System;
using UnityEngine;

public enum AVMsgBoxType
{
	OK,
	YES_NO
}

public enum AVMsgBoxResponse
{
	OK,
	YES,
	NO
}

/// <summary>
/// The message box of the scene: a title, a message and either an OK button or Yes and No buttons.
/// A button hides it and gives its answer to the caller.
/// </summary>
public class AVMsgBox : MonoBehaviour
{
	private static AVMsgBox s_Instance;
	
	public GameObject Panel;
	public UILabel TitleLabel;
	public UILabel MessageLabel;
	public ButtonEventHandler OKButton;
	public ButtonEventHandler YesButton;
	public ButtonEventHandler NoButton;
	
	private Action<AVMsgBoxResponse> m_Callback;
	
	private void Awake()
	{
		s_Instance = this;
	}
	
	private void Start()
	{
		OKButton.onTouchUpInside += delegate { Answer(AVMsgBoxResponse.OK); };
		YesButton.onTouchUpInside += delegate { Answer(AVMsgBoxResponse.YES); };
		NoButton.onTouchUpInside += delegate { Answer(AVMsgBoxResponse.NO); };
	}
	
	public static void Show(string title, string message)
	{
		Show(title, message, AVMsgBoxType.OK, null);
	}
	
	public static void Show(string title, string message, AVMsgBoxType type, Action<AVMsgBoxResponse> callback)
	{
		s_Instance.TitleLabel.text = title;
		s_Instance.MessageLabel.text = message;
		s_Instance.m_Callback = callback;
		NGUITools.SetActive(s_Instance.OKButton.gameObject, type == AVMsgBoxType.OK);
		NGUITools.SetActive(s_Instance.YesButton.gameObject, type == AVMsgBoxType.YES_NO);
		NGUITools.SetActive(s_Instance.NoButton.gameObject, type == AVMsgBoxType.YES_NO);
		NGUITools.SetActive(s_Instance.Panel, true);
	}
	
	public static bool IsShowingDialog()
	{
		return s_Instance != null && s_Instance.Panel.activeSelf;
	}
	
	private void Answer(AVMsgBoxResponse response)
	{
		NGUITools.SetActive(Panel, false);
		Action<AVMsgBoxResponse> callback = m_Callback;
		m_Callback = null;
		if (callback != null)
		{
			callback(response);
		}
	}
}
