/*
 * Stand-in for Unity's UI and scene management (the engine is not rebuilt): only the members that
 * the game's scripts call. Nothing is drawn; the UI members hold their values.
 */
namespace UnityEngine.UI
{
	public class Image : Component
	{
		public Sprite sprite;
		public float fillAmount = 1;

		public void SetNativeSize()
		{
		}
	}

	public class Text : Component
	{
		public string text;
	}

	public class Button : Component
	{
		public bool interactable = true;
	}

	public class CanvasScaler : Component
	{
		public float matchWidthOrHeight;
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// Carried out at the end of the current frame.
		public static void LoadScene(string sceneName)
		{
			Player.loading = sceneName;
		}
	}
}
