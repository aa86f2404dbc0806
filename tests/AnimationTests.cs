/*
 * Tests for the surface and animation scripts. Each test builds one object through Scene.Add and
 * sets public fields as an editor would. It then steps whole frames with Run and checks the mesh,
 * material, animation or renderer state the script wrote. Expected values follow from how many
 * frames have run.
 */
using UnityEngine;
using Xunit;

public class AnimationTests : Scene
{
	[Fact]
	public void LavaVerticesMoveAlongTheirNormalsOverTime()
	{
		Vector3[] start = { new Vector3(3f, 0f, 0f), new Vector3(2f, 0f, 0f), new Vector3(1f, 0f, 0f) };
		Mesh mesh = new Mesh { vertices = start, normals = new[] { Vector3.up, Vector3.up, Vector3.up } };
		LavaUndulation lava = Add<MeshFilter>().gameObject.AddComponent<LavaUndulation>();
		lava.GetComponent<MeshFilter>().mesh = mesh;
		lava.frequency = 1f;
		lava.amplitude = 1f;
		// The expected offset is the normal times the cosine of the time before the latest step,
		// so the first frame, taken at time zero, lifts every vertex by one full amplitude.
		Run(1);
		for (int i = 0; i < 3; i++)
		{
			Near(start[i] + Vector3.up, mesh.vertices[i]);
		}
		Run(50);
		Near(start[2] + Vector3.up * Mathf.Cos(Time.time - Engine.Step), mesh.vertices[2]);
	}

	[Fact]
	public void TexturesScrollAndColoursCycleEachFrame()
	{
		Material shared = new Material();
		Renderer renderer = Add<MeshRenderer>();
		renderer.sharedMaterial = shared;
		AnimateTextures animate = renderer.gameObject.AddComponent<AnimateTextures>();
		// With InstanceMaterial set, the script works on a copy: renderer.sharedMaterial becomes a
		// different Material whose offset and colour move, while shared keeps a zero offset.
		animate.InstanceMaterial = true;
		animate.TextureAnimations[0] = new AnimateTextures.TextureAnimation { TextureOffset = new Vector2(10f, 20f) };
		Color red = new Color(1f, 0f, 0f), green = new Color(0f, 1f, 0f);
		animate.ColorAnimations = new[] { new AnimateTextures.ColorAnimation { ColorChangeSpeed = 6f, Colors = new[] { red, green, Color.white } } };
		Run(1);
		Assert.Equal(red, renderer.sharedMaterial.GetColor("_Color"));
		Run(2);
		Assert.Equal(green, renderer.sharedMaterial.GetColor("_Color"));
		Vector2 offset = renderer.sharedMaterial.GetTextureOffset("_MainTex");
		Near(new Vector3(0.003f, 0.006f, 0f), new Vector3(offset.x, offset.y, 0f));
		Assert.True(shared.GetTextureOffset("_MainTex") == Vector2.zero);
		Run(1);
		Assert.Equal(Color.white, renderer.sharedMaterial.GetColor("_Color"));
	}

	[Fact]
	public void AnimationPlaysAsFishAfterItsDelay()
	{
		animation_delay delay = Add<animation_delay>();
		delay.delayTime = 3;
		delay.anim = new AnimationClip();
		Run(2);
		Assert.False(delay.GetComponent<Animation>().IsPlaying("fish"));
		Run(1);
		Assert.True(delay.GetComponent<Animation>().IsPlaying("fish"));
	}

	[Fact]
	public void FlickerSwitchesTheRendererAtItsSwitchPoints()
	{
		flicker light = Add<MeshRenderer>().gameObject.AddComponent<flicker>();
		// Switch points 1 and 3 give the repeating pattern on, off, off, on, so eight frames read
		// 10011001.
		light.SwitchPoints = new[] { 1, 3 };
		light.Framerate = 0.01f;
		string seen = "";
		for (int i = 0; i < 8; i++)
		{
			Run(1);
			seen += light.GetComponent<Renderer>().enabled ? "1" : "0";
		}
		Assert.Equal("10011001", seen);
	}
}
