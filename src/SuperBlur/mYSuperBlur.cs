/*
 * Blurs the camera image into a smaller copy and either draws that blur to the screen or passes it
 * to the UI material as a background texture. The downsample shift sets the blur resolution.
 */
using UnityEngine;


namespace SuperBlur
{
	[RequireComponent(typeof(Camera))]
	[AddComponentMenu("Effects/Super Blur", -1)]
	public class mYSuperBlur : SuperBlurBase
	{
		private void OnRenderImage(RenderTexture source, RenderTexture destination)
		{
			if (blurMaterial == null || UIMaterial == null)
			{
				return;
			}


			// Each step of the shift halves a side. For example, 1920 >> 2 gives 480.
			int width = source.width >> downsample;
			int height = source.height >> downsample;
			
			RenderTexture tmp = RenderTexture.GetTemporary(width, height, 0, source.format);
			
			Graphics.Blit(source, tmp);
			
			if (renderMode == RenderMode.Screen)
			{
				Blur(tmp, destination);
			}
			else if (renderMode == RenderMode.UI)
			{
				Blur(tmp, tmp);
				UIMaterial.SetTexture(Uniforms._BackgroundTexture, tmp);
				
				// Copies the sharp frame to the screen, while the UI material samples the blurred
				// copy.
				Graphics.Blit(source, destination);
			}
			else if (renderMode == RenderMode.OnlyUI)
			{
				Blur(tmp, tmp);
				UIMaterial.SetTexture(Uniforms._BackgroundTexture, tmp);
			}
			
			RenderTexture.ReleaseTemporary(tmp);
		}
	}
}
