/// <summary>
/// Rendering modes of the Standard shader (FadeController switches between them).
/// </summary>
public static class StandardShaderUtils {
    public enum BlendMode {
        Opaque,
        Fade
    }
}
