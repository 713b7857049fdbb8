using System;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.Loader;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs each test as a fresh start of the program would: the game keeps static state (GameData, PlayerData,
/// AchievementData, Mission, the managers, the engine stand-in's scene), so the test runs in its own fresh load
/// of the game's assemblies, with empty PlayerPrefs kept in memory and the example's scene.
/// </summary>
public static class Game
{
	private class FreshLoad : AssemblyLoadContext
	{
		protected override Assembly Load(AssemblyName name)
		{
			if (name.Name.StartsWith("AngryGranRun"))
			{
				return LoadFromAssemblyPath(Path.Combine(AppContext.BaseDirectory, name.Name + ".dll"));
			}
			return null;
		}
	}

	/// <summary>Runs the test's body in a fresh load of the game; what it captures must be numbers, text or enums.</summary>
	public static void Run(Action body)
	{
		Assembly tests = new FreshLoad().LoadFromAssemblyPath(typeof(Game).Assembly.Location);
		Type type = tests.GetType(body.Method.DeclaringType.FullName);
		MethodInfo method = type.GetMethod(body.Method.Name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
		object target = method.IsStatic ? null : Activator.CreateInstance(type, true);
		if (body.Target != null)
		{
			foreach (FieldInfo field in body.Target.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				object value = field.GetValue(body.Target);
				FieldInfo fresh = type.GetField(field.Name);
				fresh.SetValue(target, value is Enum ? Enum.ToObject(fresh.FieldType, Convert.ToInt64(value)) : value);
			}
		}
		try
		{
			method.Invoke(target, null);
		}
		catch (TargetInvocationException e)
		{
			ExceptionDispatchInfo.Capture(e.InnerException).Throw();
		}
	}

	/// <summary>Builds the scene and runs its first frame, as the example does at its start; the PlayerPrefs are
	/// those set before, or those of the file.</summary>
	public static Host Start(string prefsFile = null)
	{
		if (prefsFile != null)
		{
			Engine.UsePlayerPrefsFile(prefsFile);
		}
		UnityEngine.Random.InitState(1);
		Host host = new Host(GameScene.Build());
		host.Wait(Host.FrameTime);
		return host;
	}

	/// <summary>Starts a run after the tutorial, with these cells first.</summary>
	public static Host StartRun(params enCellType[] cells)
	{
		Host host = Start();
		PlayerPrefs.SetInt("FinishedTutorial", 1);
		GameData.TileForceSpawnList.AddRange(cells);
		host.Run("tap ScreenButton");
		Assert.True(host.WaitUntil(() => GameData.GameState == GameState.Playing));
		return host;
	}

	/// <summary>Runs frames until the condition holds; false when it does not within that time.</summary>
	public static bool WaitUntil(this Host host, Func<bool> condition, float seconds = 30f)
	{
		for (float time = 0f; time < seconds; time += Host.FrameTime)
		{
			if (condition())
			{
				return true;
			}
			host.Wait(Host.FrameTime);
		}
		return condition();
	}

	/// <summary>Runs until the player is that far along a cell of that type.</summary>
	public static bool ReachCell(this Host host, enCellType type, float along)
	{
		return host.WaitUntil(() => GameData.PlayerCurrentCell.CellType == type && GameData.PlayerTimer >= along);
	}

	/// <summary>Runs until the player has left the cell she is on now.</summary>
	public static bool LeaveCell(this Host host)
	{
		stCell cell = GameData.PlayerCurrentCell;
		return host.WaitUntil(() => GameData.PlayerCurrentCell != cell || host.Scene.Player.IsDead) && !host.Scene.Player.IsDead;
	}
}
