// Stand-in for the Unity engine (Canvas, RectTransform, UnityEngine.UI): UI elements holding the
// state the scripts set (shown or hidden, text, fill, size); nothing is drawn.
namespace UnityEngine
{
	public class Canvas : Behaviour
	{
	}

	/// <summary>A UI transform whose rect is sizeDelta centred on its pivot.</summary>
	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;

		public Rect rect
		{
			get { return new Rect(-sizeDelta.x / 2f, -sizeDelta.y / 2f, sizeDelta.x, sizeDelta.y); }
		}
	}
}

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class RawImage : Graphic
	{
	}

	public class Image : Graphic
	{
		public float fillAmount = 1f;
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}

	/// <summary>The handle's size, kept between 0 and 1 as Unity's Scrollbar does.</summary>
	public class Scrollbar : Behaviour
	{
		float handleSize = 0.2f;

		public float size
		{
			get { return handleSize; }
			set { handleSize = Mathf.Clamp01(value); }
		}
	}
}

namespace UnityEngine.SceneManagement
{
	/// <summary>Unity's newer scene API; the scripts load scenes through Application.</summary>
	public static class SceneManager
	{
	}
}

namespace UnityEngine.SocialPlatforms
{
	/// <summary>Unity's social API; the scripts only import the namespace.</summary>
	public interface ISocialPlatform
	{
	}
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
	/// <summary>Unity's Game Center API; the scripts only import the namespace.</summary>
	public class GameCenterPlatform
	{
	}
}
