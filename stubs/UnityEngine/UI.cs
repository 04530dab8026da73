// Stand-in for the Unity engine: the UI components the scripts write to, and the scene loader's hook.
using System;

namespace UnityEngine.UI
{
	public class Text : Behaviour { public string text = ""; }

	public struct ColorBlock { public Color normalColor; }

	public class Scrollbar : Behaviour
	{
		public float size = 1;
		public ColorBlock colors;
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>The host's loader: builds the named scene's objects.</summary>
		public static Action<string> loader;
	}
}
