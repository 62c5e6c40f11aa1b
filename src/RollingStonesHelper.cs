using System;
using UnityEngine;

/// <summary>
/// Each probe casts down from 500 units above the position over 1000 units. Only terrain within 500
/// units above or below is found.
/// </summary>
public static class RollingStonesHelper {

	/// <summary>
	/// 	Sampling of height, Slope or Normal the Terrain Layer
	/// </summary>
	public static float SampleLayerHeight (Vector3 _position, int _layerMask) {

		RaycastHit hit;
		if (Physics.Raycast (_position + 500 * Vector3.up, Vector3.down, out hit, 1000, _layerMask)) {
			return hit.point.y;
		} else {	
			// On a miss, height falls back to 0, slope to 0 and the normal to up.
			return 0;
		}

	}

	public static float SampleLayerSlope (Vector3 _position, int _layerMask) {

		RaycastHit hit;
		if (Physics.Raycast (_position + 500 * Vector3.up, Vector3.down, out hit, 1000, _layerMask)) {
			float d = Vector3.Dot (hit.normal, Vector3.up);
			// Angle between the hit normal and up: 0 on flat ground, 90 on a vertical face.
			return Mathf.Rad2Deg * Mathf.Acos (d);
		} else {
			return 0;
		}
	}

	public static Vector3 SampleLayerNormal (Vector3 _position, int _layerMask) {

		RaycastHit hit;
		if (Physics.Raycast (_position + 500 * Vector3.up, Vector3.down, out hit, 1000, _layerMask)) {
			return hit.normal;
		} else {
			return Vector3.up;
		}
	}
	/// <summary>
	///  Texture Manipulation. The 2 situations below should be handled depending on the textutre IO. 
	///  Clearly this makes no sense to a texture with a blank, transparent 
	///  So, sometimes it's necessary to ignore pixels only with a particular alpha channel value. Or just alpha blur the whole texture
	/// </summary>
	public static Texture2D BlurTexture (Texture2D _texture, int blurSize) {
		// A negative ignoreAlpha turns off the alpha filter in the averaging step.
		return BlurTexture (_texture, blurSize, -1, TextureBlurMode.BlurAll);
	}

	/// <summary>
	/// Box blur. Each pixel averages the blurSize×blurSize block to its right and above, clipped at
	/// the edges, and writes that average over the whole block. Later pixels overwrite earlier
	/// blocks, so the x-then-y scan order shapes the result. Reads always come from the untouched
	/// tex copy. GetPixels needs a readable texture.
	/// </summary>
	public static Texture2D BlurTexture (Texture2D _texture, int blurSize, float ignoreAlpha, TextureBlurMode _mode) {

		DateTime t1 = DateTime.Now;
		Debug.Log("_texture.format: " + _texture.format.ToString ());
		Texture2D blurred = new Texture2D (_texture.width, _texture.height, _texture.format, false);
		Color[] tex = _texture.GetPixels ();
		Color[] blurTex = _texture.GetPixels ();

		bool hasAlphaChannel = false;
		if (_texture.format == TextureFormat.ARGB32 || _texture.format == TextureFormat.RGBA32) {
			hasAlphaChannel = true;
		}

		for (int x = 0; x < _texture.width; x++) {
			for (int y = 0; y < _texture.height; y++) {

				// Ignore some alpha channel pixels 
				if (_mode == TextureBlurMode.BlurIgnoreAlphaPixelsOnly) {
					// In this mode only pixels whose alpha equals ignoreAlpha exactly start a
					// block. The float comparison is exact.
					if (tex [y * _texture.width + x].a != ignoreAlpha)
						continue;
				}


				float r = 0f;
				float g = 0f;
				float b = 0f;
				float a = 0f;
				int n = 0;
			
				// blur the pixel
				for (int i = x; i < x + blurSize && i < _texture.width; i++) {
					for (int j = y; j < y + blurSize && j < _texture.height; j++) {

						Color c = tex [j * _texture.width + i];
						if (ignoreAlpha >= 0) {
							// Pixels carrying the ignored alpha are left out of the average.
							if (c.a != ignoreAlpha) {
								r += c.r;
								g += c.g;
								b += c.b;
								if (hasAlphaChannel)
									a += c.a;
								n++;
							}
						} else {
							r += c.r;
							g += c.g;
							b += c.b;
							if (hasAlphaChannel)
								a += c.a;
							n++;
						}
					}
				}


				if (n > 0) {
					r /= n;
					g /= n;
					b /= n;
					// Without an alpha channel, a stays 0 and the alpha-less Color overload is
					// written instead.
					a /= n;
				} else {
					// Just in case the n == 0 (e.g, no matching pixel) happens.
					continue;
				}

				for (int i = x; i < x + blurSize && i < _texture.width; i++) {
					for (int j = y; j < y + blurSize && j < _texture.height; j++) {
						if (hasAlphaChannel) {
							blurTex [j * _texture.width + i] = new Color (r, g, b, a);
						} else {
							blurTex [j * _texture.width + i] = new Color (r, g, b);	
						}

					}
				}	
			}
		}

		blurred.SetPixels (blurTex);
		blurred.Apply ();
		Debug.Log ("Image blur took " + (DateTime.Now - t1).TotalSeconds + " seconds.");

		return blurred;
	}

	public enum TextureBlurMode { 
		BlurAll,
		BlurIgnoreAlphaPixelsOnly
	}


}
