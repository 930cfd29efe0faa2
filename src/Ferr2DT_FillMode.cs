/// <summary>
/// Lists fill styles: closed, skirt, none, inverted closed, and fill-only variants of closed and
/// skirt.
/// </summary>
public enum Ferr2DT_FillMode
{
    Closed,
    Skirt,
    None,
    InvertedClosed,
    FillOnlyClosed,
    FillOnlySkirt,
}
