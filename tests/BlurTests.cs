using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class BlurTests {

	static Texture2D Texture (TextureFormat format, params Color[] pixels) {
		Texture2D texture = new Texture2D (2, 2, format, false);
		texture.SetPixels (pixels);
		return texture;
	}

	[Fact]
	public void BlurAllAveragesEachBlockOverTheWholeTexture () {
		Texture2D texture = Texture (TextureFormat.RGBA32, new Color (1, 0, 0, 1), new Color (0, 0, 0, 1), new Color (0, 0, 0, 1), new Color (0, 1, 1, 0.2f));
		Color[] blurred = RollingStonesHelper.BlurTexture (texture, 2).GetPixels ();
		// The last block to start, at the top right corner, is that pixel alone; the first covers all four.
		Assert.Equal (0.25f, blurred [0].r, 2);
		Assert.Equal (0.25f, blurred [0].g, 2);
		Assert.Equal (0.8f, blurred [0].a, 2);
		Assert.Equal (0f, blurred [3].r, 2);
		Assert.Equal (0.2f, blurred [3].a, 2);
	}

	[Fact]
	public void IgnoreAlphaModeStartsBlocksOnlyAtThatAlphaAndLeavesItOutOfTheAverage () {
		Texture2D texture = Texture (TextureFormat.RGBA32, new Color (1, 1, 1, 0), new Color (1, 0, 0, 1), new Color (0, 0, 1, 1), new Color (0, 1, 0, 1));
		Color[] blurred = RollingStonesHelper.BlurTexture (texture, 2, 0, RollingStonesHelper.TextureBlurMode.BlurIgnoreAlphaPixelsOnly).GetPixels ();
		// Only the transparent pixel starts a block; its three opaque neighbours are averaged over all four.
		foreach (Color c in blurred) {
			Assert.Equal (1f / 3, c.r, 2);
			Assert.Equal (1f / 3, c.g, 2);
			Assert.Equal (1f, c.a, 2);
		}
	}
}
