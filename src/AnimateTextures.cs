/*
 * Animates this renderer's material. Start launches one endless coroutine for each texture entry
 * with a non-zero offset and for each color entry with at least one color, and every coroutine
 * updates its property once per frame at end of frame.
 */
using System;
using System.Collections;
using UnityEngine;

public class AnimateTextures : MonoBehaviour
{
	[Serializable]
	public class TextureAnimation
	{
		public string name = "_MainTex";

		public Vector2 TextureOffset = Vector2.zero;
	}

	[Serializable]
	public class ColorAnimation
	{
		public string name = "_Color";

		public float ColorChangeSpeed;

		public Color[] Colors;
	}

	public bool InstanceMaterial;

	public TextureAnimation[] TextureAnimations = new TextureAnimation[1];

	public ColorAnimation[] ColorAnimations;

	private Material mat;

	private void Start()
	{
		if (this.InstanceMaterial)
		{
			// Reading Renderer.material gives this renderer its own copy, so the sharedMaterial
			// taken next is that copy; without the flag, every renderer sharing the material
			// animates too.
			GetComponent<Renderer>().material = GetComponent<Renderer>().material;
		}
		this.mat = GetComponent<Renderer>().sharedMaterial;
		foreach (TextureAnimation textureAnimation in this.TextureAnimations)
		{
			if (textureAnimation.TextureOffset != Vector2.zero)
			{
				StartCoroutine(this.OffsetTextures(textureAnimation.name, textureAnimation.TextureOffset));
			}
		}
		foreach (ColorAnimation colorAnimation in this.ColorAnimations)
		{
			if (colorAnimation.Colors.Length > 0)
			{
				StartCoroutine(this.AnimateColor(colorAnimation.name, colorAnimation.Colors, colorAnimation.ColorChangeSpeed));
			}
		}
	}

	private IEnumerator OffsetTextures(string name, Vector2 offset)
	{
		// Offsets count in ten-thousandths per frame: TextureOffset (100, 0) scrolls u by 0.01
		// each frame.
		offset = new Vector2(offset.x / 10000f, offset.y / 10000f);
		Vector2 CurOffset = this.mat.GetTextureOffset(name);
		while (true)
		{
			yield return new WaitForEndOfFrame();
			CurOffset += offset;
			this.mat.SetTextureOffset(name, CurOffset);
		}
	}

	private IEnumerator AnimateColor(string name, Color[] colors, float rate)
	{
		int numcolors = colors.Length;
		float color = 0f;
		float counter = 0f;
		Color newcolor = Color.white;
		float dif = rate / numcolors;
		while (true)
		{
			yield return new WaitForEndOfFrame();
			// At numcolors - 1 the cycle restarts at index 0; with one color this branch runs
			// every frame and the property stays white.
			if (color >= numcolors - 1)
			{
				counter = 0f;
				color = 0f;
			}
			else
			{
				int ClosestColor = Mathf.RoundToInt(color);
				// color rises by numcolors/rate per frame. Lerp clamps t = (color - nearest)·2, so
				// each index blends in its first half and holds in its second half; with 3 colors
				// and rate 30, color 0.3 gives t 0.6 and 0.6 shows colors[1].
				newcolor = ((ClosestColor != numcolors - 1) ? Color.Lerp(colors[ClosestColor], colors[ClosestColor + 1], (color - ClosestColor) * 2f) : Color.Lerp(colors[numcolors - 1], colors[0], (color - ClosestColor) * 2f));
				counter += 1f;
			}
			this.mat.SetColor(name, newcolor);
			color = counter / dif;
		}
	}
}
