using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a fresh engine: no objects, time 0, no PlayerPrefs, no input.</summary>
public abstract class EngineTest
{
	protected EngineTest() { Engine.Reset(); }

	/// <summary>A script on a new object that answers for its engine components, with blank placeholders
	/// for the references the scene would have set.</summary>
	protected static T Add<T>(string name = null) where T : MonoBehaviour, new()
	{
		return Add<T>((GameObject)Engine.Placeholder(typeof(GameObject), name ?? typeof(T).Name));
	}

	protected static T Add<T>(GameObject on) where T : MonoBehaviour, new()
	{
		return Engine.Fill(on.AddComponent<T>());
	}

	protected static GameObject Child(GameObject parent, string name)
	{
		GameObject g = (GameObject)Engine.Placeholder(typeof(GameObject), name);
		g.transform.SetParent(parent.transform, false);
		return g;
	}

	/// <summary>The back key, pressed and released as the engine reports it.</summary>
	protected static void Back()
	{
		Engine.KeyDown(KeyCode.Escape);
		Engine.Step();
		Engine.KeyUp(KeyCode.Escape);
		Engine.Step();
	}
}
