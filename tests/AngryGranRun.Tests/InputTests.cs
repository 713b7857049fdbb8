using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class InputTests
{
	[Fact]
	public void ALongEnoughTouchMoveIsASwipeAndAShortOneIsNot() => Game.Run(() =>
	{
		Host host = Game.Start();
		InputManager input = InputManager.Instance;
		List<InputManager.Swipe> swipes = new List<InputManager.Swipe>();
		input.TouchSwipe += (sender, swipe) => swipes.Add(swipe);
		input.Updating = true;

		Engine.AddTouch(new Vector2(300f, 500f), TouchPhase.Began);
		Engine.Step(Host.FrameTime);
		Engine.AddTouch(new Vector2(320f, 505f), TouchPhase.Moved);
		Engine.Step(Host.FrameTime);
		Engine.AddTouch(new Vector2(330f, 505f), TouchPhase.Ended);
		Engine.Step(Host.FrameTime);
		Assert.Empty(swipes);

		Engine.AddTouch(new Vector2(300f, 500f), TouchPhase.Began);
		Engine.Step(Host.FrameTime);
		Engine.AddTouch(new Vector2(400f, 520f), TouchPhase.Moved);
		Engine.Step(Host.FrameTime);
		Assert.Equal(new[] { InputManager.Swipe.Right }, swipes);
		Assert.Equal(InputManager.Swipe.Right, input.GetSwipeData());
		Assert.Equal(InputManager.Swipe.None, input.GetSwipeData());
	});

	[Fact]
	public void TwoQuickTapsAreADoubleTap() => Game.Run(() =>
	{
		Host host = Game.Start();
		host.Run("tap 300 500");
		Assert.False(InputManager.Instance.HasDoubleTapped());
		host.Run("tap 300 500");
		Assert.True(InputManager.Instance.HasDoubleTapped());
		Assert.False(InputManager.Instance.HasDoubleTapped());

		host.Wait(1f);
		host.Run("tap 300 500");
		host.Wait(1f);
		host.Run("tap 300 500");
		Assert.False(InputManager.Instance.HasDoubleTapped());
	});

	[Fact]
	public void AKeyHeldForNoNumberOfSecondsIsAUsageError() => Game.Run(() =>
	{
		Host host = Game.Start();
		Assert.Equal("key NAME [SECONDS]", host.Run("key Space  0.5"));
		Assert.False(Input.GetKey(KeyCode.Space));
	});
}
