using UnityEngine;

public static class AVUtility
{
	public static TweenPosition TweenPositionEaseInOut(GameObject go, float duration, Vector3 position)
	{
		TweenPosition tween = TweenPosition.Begin(go, duration, position);
		tween.method = UITweener.Method.EaseInOut;
		return tween;
	}
	
	/// <summary>
	/// True on the old, slow iOS devices (the 480 x 320 screens) that cannot spare the room for an advert.
	/// </summary>
	public static bool IsIOSDeviceGash()
	{
		return Application.platform == RuntimePlatform.IPhonePlayer && System.Math.Max(Screen.width, Screen.height) <= 480;
	}
	
	/// <summary>
	/// A square object of that size drawn with the material.
	/// </summary>
	public static GameObject CreateBillboardWithMaterial(Material material, float size)
	{
		GameObject billboard = GameObject.CreatePrimitive(PrimitiveType.Quad);
		billboard.transform.localScale = new Vector3(size, size, size);
		billboard.renderer.material = material;
		return billboard;
	}
	
	public static GameObject Instantiate(GameObject prefab)
	{
		return (GameObject)Object.Instantiate(prefab);
	}
	
	public static int RoundFloatToInt(float value)
	{
		return Mathf.RoundToInt(value);
	}
	
	/// <summary>
	/// The multiple of step nearest to value.
	/// </summary>
	public static int RoundToNumber(int value, int step)
	{
		return Mathf.RoundToInt(value / (float)step) * step;
	}
}
