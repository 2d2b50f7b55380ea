// Stand-in for NGUI's core widgets, tweens and NGUITools: no renderer, they keep their values and the tween's last play.
using UnityEngine;

public class UILabel : MonoBehaviour { public string text = ""; }

public class UISprite : MonoBehaviour
{
	public string spriteName = "";
	public float fillAmount = 1f;
}

public class UIButton : MonoBehaviour { public string normalSprite = ""; }

public abstract class UITweener : MonoBehaviour
{
	public enum Played { None, Forward, Reset }
	public Played played;

	public void Play() { PlayForward(); }
	public void PlayForward() { played = Played.Forward; }
	public void ResetToBeginning() { played = Played.Reset; }
}

public class TweenPosition : UITweener { }
public class TweenScale : UITweener { }

public static class NGUITools
{
	public static int RandomRange(int min, int max) { return Random.Range(min, max + 1); } // both ends included
}
