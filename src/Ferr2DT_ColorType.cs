/// <summary>
/// Lists coloring modes: solid, gradient, distance-based gradient, or keeping existing vertex
/// colors.
/// </summary>
public enum Ferr2DT_ColorType
{
    SolidColor,
    Gradient,
    DistanceGradient,
    PreserveVertColor,
}
