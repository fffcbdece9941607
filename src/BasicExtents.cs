/// <summary>
/// Base of the bounds helpers (RendererExtents).
/// </summary>
public class BasicExtents
{
}
