// Stand-in for the SuperBlur asset's base component (SuperBlur.SuperBlurBase): its settings and a plain multi-pass Blur through Graphics.Blit; not the asset's code.
using System;
using UnityEngine;

namespace SuperBlur
{
    // Holds a value of the game's own enums SuperBlur.RenderMode / BlurKernelSize, which this assembly cannot name:
    // `renderMode = RenderMode.UI` and `renderMode == RenderMode.UI` work as with the enum field (compared by number).
    public struct EnumSetting
    {
        public Enum value;
        int N => value == null ? 0 : Convert.ToInt32(value);
        public static implicit operator EnumSetting(Enum e) => new EnumSetting { value = e };
        public static explicit operator int(EnumSetting s) => s.N;
        public static bool operator ==(EnumSetting a, EnumSetting b) => a.N == b.N;
        public static bool operator !=(EnumSetting a, EnumSetting b) => a.N != b.N;
        public override bool Equals(object o) => o is EnumSetting s && s.N == N;
        public override int GetHashCode() => N;
        public override string ToString() => value?.ToString() ?? "0";
    }

    public class SuperBlurBase : MonoBehaviour
    {
        protected static class Uniforms
        {
            public const string _Radius = "_Radius", _BackgroundTexture = "_BackgroundTexture";
        }

        public EnumSetting renderMode;
        public EnumSetting kernelSize;
        public float interpolation = 1f;
        public int downsample = 1;
        public int iterations = 1;
        public Material blurMaterial, UIMaterial;

        // Each iteration blurs horizontally then vertically (shader passes 2k, 2k+1 for kernel k), radius growing with interpolation.
        protected void Blur(RenderTexture source, RenderTexture destination)
        {
            int pass = (int)kernelSize * 2;
            RenderTexture tmp = RenderTexture.GetTemporary(source.width, source.height, 0, source.format);
            if (iterations < 1) Graphics.Blit(source, destination);
            for (int i = 0; i < iterations; i++)
            {
                blurMaterial.SetFloat(Uniforms._Radius, (i + 1) * interpolation);
                Graphics.Blit(i == 0 ? source : destination, tmp, blurMaterial, pass);
                Graphics.Blit(tmp, destination, blurMaterial, pass + 1);
            }
            RenderTexture.ReleaseTemporary(tmp);
        }
    }
}
