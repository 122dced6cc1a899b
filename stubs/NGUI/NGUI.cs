// Stand-in for the NGUI plug-in: labels, sprites, textures, buttons, tweens and springs, all behaviours.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour { }

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISprite : UIWidget { }

public class UITexture : UIWidget
{
	public Texture mainTexture;
}

public class UIButton : MonoBehaviour
{
	public Color defaultColor = Color.white;
	// The click handlers the scene gives the button.
	public List<Action> onClick = new List<Action>();

	// Host side: a click on the button; a disabled button ignores it.
	public void Click()
	{
		if (!enabled) return;
		foreach (Action handler in onClick) Host.Run(handler);
	}
}

// Once enabled, runs its finished handlers after the duration and disables itself.
public class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public List<Action> onFinished = new List<Action>();
	float elapsed;

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed < duration) return;
		elapsed = 0;
		enabled = false;
		foreach (Action handler in onFinished) Host.Run(handler);
	}
}

public class TweenPosition : UITweener { }

public class TweenScale : UITweener { }

public class SpringPosition : MonoBehaviour { }
