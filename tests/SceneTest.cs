using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts with nothing saved and the billing stand-in answering unpaid, then drives the
/// example's scenes with its commands.
/// </summary>
public abstract class SceneTest
{
	protected SceneTest ()
	{
		PlayerPrefs.DeleteAll ();
		GSSAndroidInApp.AndroidInAppPurchases.answerPaid = false;
		Random.InitState (2);
	}

	/// <summary>
	/// Runs the commands and returns what they printed.
	/// </summary>
	protected static string Run (params string[] lines)
	{
		StringWriter output = new StringWriter ();
		TextWriter console = System.Console.Out;
		System.Console.SetOut (output);
		try
		{
			foreach (string line in lines)
				Commands.Run (line);
		}
		finally
		{
			System.Console.SetOut (console);
		}
		return output.ToString ();
	}

	protected static T Get<T> (string name) { return Commands.Find (name).GetComponent<T> (); }

	protected static bool Shown (string name) { return Commands.Find (name).activeInHierarchy; }

	protected static List<GameObject> Children (string name)
	{
		Transform parent = Commands.Find (name).transform;
		return Engine.All ().Where (g => g.transform.parent == parent).ToList ();
	}

	protected static int Coins { get { return MyPrefs.GetInt (MyConstants.MYCURRENT_COINSCOUNT); } }
}
