using System;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.Loader;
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

	/// <summary>Runs the test's body in a fresh load of the game.</summary>
	public static void Run(Action body)
	{
		Assembly tests = new FreshLoad().LoadFromAssemblyPath(typeof(Game).Assembly.Location);
		Type type = tests.GetType(body.Method.DeclaringType.FullName);
		MethodInfo method = type.GetMethod(body.Method.Name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
		object target = method.IsStatic ? null : Activator.CreateInstance(type, true);
		try
		{
			method.Invoke(target, null);
		}
		catch (TargetInvocationException e)
		{
			ExceptionDispatchInfo.Capture(e.InnerException).Throw();
		}
	}

	/// <summary>Builds the scene and runs its first frame, as the example does at its start.</summary>
	public static Host Start()
	{
		UnityEngine.Random.InitState(1);
		Host host = new Host(GameScene.Build());
		host.Wait(Host.FrameTime);
		return host;
	}
}
