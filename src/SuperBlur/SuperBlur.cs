/*
 * Declares two enums: three render modes and three blur kernel sizes.
 */
namespace SuperBlur
{
    public enum RenderMode
    {			
        Screen,
        UI,
        OnlyUI,
    }
    public enum BlurKernelSize
    {
        Small,
        Medium,
        Big
    }
}
