/*
 * Image-effect component that creates its material on Awake from a hidden shader looked up by
 * name.
 */
using UnityEngine;

[ExecuteInEditMode]
public partial class PostEffect : MonoBehaviour
{

    // Called by the camera to apply the image effect
    void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
    }

    void Awake()
    {
        material = new Material(Shader.Find("Hidden/PostEffectShader"));
    }
}

public partial class PostEffect
{
    public Material material;
    public float intensity;
}
